// Stand-in for the first-person controller kit's FPSInputController. The scripts only switch it on
// and off, so it has no members.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
}
