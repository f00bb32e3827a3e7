// Stand-in for the gun kit's GunHanddle. The scripts only switch it on and off, so it has no
// members.
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
}
