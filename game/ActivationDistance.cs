/*
 * Each frame, enables MarineTroopHitDownRun only while the Player-tagged object is within
 * enemyActivationDistance of Fighter; a distance equal to the limit still enables it.
 */
using UnityEngine;

public class ActivationDistance : MonoBehaviour
{
	public Transform target;

	public GameObject Fighter;

	public MarineTroopHitDownRun marinactivate;

	public int enemyActivationDistance;

	private void Start()
	{
		this.target = GameObject.FindWithTag("Player").transform;
	}

	private void Update()
	{
		if (Vector3.Distance(this.target.transform.position, this.Fighter.transform.position) <= this.enemyActivationDistance)
		{
			this.marinactivate.enabled = true;
		}
		else
		{
			this.marinactivate.enabled = false;
		}
	}
}
