/*
 * Drives an enemy soldier that stays in place and becomes active when the player comes within
 * activation range. It turns to face the player and, inside attackDist, fires through a raycast
 * that drains health. Update chooses by distance between a one-time reload, turning toward the
 * player, and attacking. Attack handles the ray, a random roll and the delayed attack sound. No
 * branch moves the rigidbody directly, so position changes come only from physics while
 * constraints are released.
 */
using System.Collections;
using UnityEngine;
public class MarineTroopontower : MonoBehaviour
{


	
	/// <summary>
	/// The starting localSpeed, restored whenever the soldier leaves the attack branch.
	/// </summary>
	private float tempspeed;
	 public static bool isZombieHitPlayer=false;
	bool isZombieHit;
	
	bool isZombieRun;
	 /// <summary>
	 /// Set on a hit on the player and never reset in this class.
	 /// </summary>
	 public static bool isDrawBloodTexture;
	public AnimationClip ReloadAnim;
	public AnimationClip moveAnim;
    public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	 public AnimationClip StandToSquadAnim;
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1;
    public AudioClip zombieAttack2;
    public AudioClip playerHit1;
    public AudioClip playerHit2;
    public Transform model;
    private Transform _me;
    public float localSpeed = 5f;
   private float damage = 0.5f;
    
	 /// <summary>
	 /// Static: while any instance reloads, every instance skips its reload and turn branches.
	 /// </summary>
	 public static bool isEnemyHitDown;
	/// <summary>
	/// Never cleared, so each soldier reloads at most once.
	/// </summary>
	bool isEnemyReloadComplete;
	 private float time = 0f;
	private float alpha;
	 public GameObject flame;
	public Transform flamePos;
	public Transform player;
	
	
	public float attackDist = 5f;
	public float reloadDistance=5;
	public int zombieActivationDistance = 30;
	public Transform zombieForDist;
	public Transform playerForDist;
	
	void Start()
	{
	player=GameObject.Find("Player").transform;
	// zombieForDist is not set here and must be assigned in the inspector.
	playerForDist=GameObject.Find("Player").transform;
		 tempspeed = localSpeed;
        if (!_me)
         _me =  transform;
		 model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		  model.animation.Stop(attackAnim.name); 
		   model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		    model.animation[idleAnim.name].wrapMode = WrapMode.Once;
	}
	
	
	void Spark()
    {
        GameObject fire = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
        Destroy(fire, .06f);


    }
    void Update()
	{
		if(Vector3.Distance(playerForDist.position, zombieForDist.position) <= zombieActivationDistance)
		{
		Debug.Log("Distance is less than activation distance");
		// Tested before the attack branch: with reloadDistance and attackDist both 5, the first
		// close approach triggers the reload instead of firing.
		if(Vector3.Distance(_me.position,player.position) <= reloadDistance & !isEnemyHitDown & !isEnemyReloadComplete)
		{ 
		        isEnemyHitDown = true;
				 model.animation.Stop(StandToSquadAnim.name);
				 model.animation.Stop(attackAnim.name);
					 model.animation[ReloadAnim.name].wrapMode= WrapMode.Once;
        			 model.animation[ReloadAnim.name].layer=6;
        		   
        			 model.animation.Play(ReloadAnim.name);
					Invoke("ReloadAnimStop",2f);
						rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation; 
						
						// Gravity stays off after the reload until the turn branch turns it back
						// on.
						rigidbody.useGravity=false;
					isEnemyReloadComplete=true;
		}else if(Vector3.Distance(_me.position,player.position) > attackDist & !isEnemyHitDown)
            {
				
				
				rigidbody.useGravity=true;
				localSpeed = tempspeed;
				
				// Releasing the constraints lets physics, including gravity, move the soldier;
				// nothing here moves it.
				rigidbody.constraints = RigidbodyConstraints.None; 
               	isZombieHitPlayer=false;
              	// Turns part of the way each frame at deltaTime*9, then keeps only the yaw.
              	_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9f);
				 _me.eulerAngles = new Vector3(0,_me.eulerAngles.y,0);
			
				  if(!isZombieRun)
                  {
                
					isZombieRun = true;
                	Invoke("ZombieRun", 2.0f);
 
                  }
            }
			
            else if(Vector3.Distance(_me.position,player.position) <= attackDist)
            {
				localSpeed = 0f;
				
                 
					// Started on every frame in range, so the attack cross-fade and a Spark are
					// queued again each frame.
					StartCoroutine(AttackAnimation());
				
					Attack();
					
 rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation; 
			
			}else 
			{
			  // Reached only while isEnemyHitDown is set and the player is beyond attackDist.
			  model.animation[attackAnim.name].layer=-1;
				localSpeed = tempspeed;
			
			}
        }
		else
		{
		
			rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation; 

			
		}
    }
	

     void Attack()
    {
			 _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9f);
			 _me.eulerAngles = new Vector3(0,_me.eulerAngles.y,0);
        
		
		
        // Sets the model's capsule to the Y axis with a raised center while attacking.
        model.GetComponent<CapsuleCollider>().direction = 1;
        Vector3 newCenter = new Vector3(0f, 1f, 0.14f);
        model.GetComponent<CapsuleCollider>().center = newCenter;
		
		isZombieRun = false;
		
            // Firing happens only on frames where the attack clip is playing.
            if (model.animation.IsPlaying(attackAnim.name))
            {
                Invoke("Spark", 0.5f);
               
				Vector3 direction = player.transform.position - transform.position;
				RaycastHit hit;
				int hitRoll=Random.Range(0,5);
				// The ray starts at this transform and stops at the first collider, so anything in
				// between blocks both the damage and the blood flag.
				if(Physics.Raycast(transform.position, direction, out hit))
				{
					
					
						if(hit.collider.tag=="Player"|hit.collider.tag=="MainCamera")
						{
							print(hit.collider.tag);
							 isDrawBloodTexture= true;
							 if(!GamePlay.isPause)
						 {
							// 30 health per second while unpaused, at any frame rate.
							GamePlay.playerHealth-=30f*Time.deltaTime;
						}
						
						}
					
                    // Any surface the ray hits can trigger this 1-in-5 roll, not only the player.
                    if (hitRoll == 0)
                    {
                        isZombieHitPlayer=true;
						Vector3 incomingVec = hit.point - transform.position;
 
        Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
 
        Debug.DrawLine(transform.position, hit.point, Color.red);
 
        Debug.DrawRay(hit.point, reflectVec, Color.green);
                        if (!isZombieHit)
                        {
							isZombieHit=true;
                            
                            // PlayAudioClip clears isZombieHit when this sound plays, which allows
                            // the next one.
                            Invoke("SoliderHitPlayer", 1.3f);
												
						}
						
						
                    }
					
				}
                
            }
			
    }




 IEnumerator AttackAnimation()
    {

               
                model.animation.CrossFade(attackAnim.name);
                Invoke("Spark", 0.5f);
                yield return new WaitForSeconds(model.animation[attackAnim.name].length);

            
    }
void ZombieRun()
{
	model.animation.Play(moveAnim.name);
}
private void SoliderHitPlayer()
{
		
PlayAudioClip (zombieAttack1, transform.position, 0.7f);

}

 /// <summary>
 /// Clears the shared flag for every instance and stops the reload clip.
 /// </summary>
 void ReloadAnimStop()
    {
        isEnemyHitDown = false;
        model.animation.Stop(ReloadAnim.name);
    }
/// <summary>
/// Plays the clip from a temporary object with minDistance 20 and again through this object's
/// AudioSource at volume scale 2, then destroys the temporary object after the clip length.
/// </summary>
private void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
		source.minDistance=20f;
        source.Play();
        audio.PlayOneShot(clip,2f);
        Destroy(go, clip.length);
        isZombieHit = false;
    }
	
}
