// Stand-in for the first-person controller kit's FPSController. The scripts only switch it on and
// off, so it has no members.
using UnityEngine;

public class FPSController : MonoBehaviour
{
}
