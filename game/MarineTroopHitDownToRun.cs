/*
 * Drives an enemy soldier that becomes active when the player comes within activation range. It
 * walks to a fixed destPoint and, once within attackDist of it, stands and fires at the player,
 * draining health through a raycast. Update first freezes everything if a dying clip is playing on
 * this object, then picks a branch by distance to destPoint. Attack turns toward the player, plays
 * the attack clip, and handles the ray, the random roll and the delayed sound. The static flags
 * are shared by every instance.
 */
using System.Collections;
using UnityEngine;
 
public class MarineTroopHitDownToRun : MonoBehaviour
{

 

	public static bool isZombieHitPlayer=false;
	bool isZombieHit;
	
	bool isZombieRun;
	public float attackDist = 5f;
	public float reloadDistance=5;
	public int zombieActivationDistance = 30;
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
    /// <summary>
    /// Private, so the walking speed stays at 5 units per second unless it is changed in code.
    /// </summary>
    private float localSpeed = 5f;
	public bool isDrawBloodTexture;
   private float damage = 0.5f;
   /// <summary>
   /// Static and shared by every instance; this class only clears it, and while it is set the walk
   /// branch is skipped.
   /// </summary>
   public static bool isEnemyHitDown;
	bool isEnemyReloadComplete;
	/// <summary>
	/// The point the soldier walks to; Attack still aims at player.
	/// </summary>
	public Transform destPoint;
   
    private float time = 0f;
	private float alpha;
	public Transform player;
    public GameObject flame;
	public Transform flamePos;
	public Transform zombieForDist;
	public Transform playerForDist;
	float tempspeed;
	
	void Start()
	{
	// Only player is looked up here; playerForDist and zombieForDist must be set in the inspector.
	player=GameObject.Find("Player").transform;
		 tempspeed = localSpeed;
        if (!_me)
         _me =  transform;
		 model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		  model.animation.Stop(attackAnim.name); 
		   model.animation[StandToSquadAnim.name].wrapMode = WrapMode.Once;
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
		// The dying clips are checked on this object's own Animation, not on model. While one is
		// playing, the soldier freezes and no other logic runs this frame.
		if (animation.IsPlaying("Dying_squat") ||animation.IsPlaying("Dying_on_back")||animation.IsPlaying("Dying_on_belt")||animation.IsPlaying("MG_Die_on_belt")) {
			model.animation.Stop(attackAnim.name);
			model.animation.Stop(StandToSquadAnim.name);
			model.animation.Stop(moveAnim.name);	
			rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation; 
			return;
			
			
			
		}
		
		if(Vector3.Distance(playerForDist.position, zombieForDist.position) <= zombieActivationDistance)
		{
		print(" <= zombieActivationDistance");
		// Distance is measured to destPoint, not to the player, so the soldier stops and fires
		// once it reaches its post, however far away the player is.
		if(Vector3.Distance(_me.position,destPoint.position) > attackDist & !isEnemyHitDown)
            {
				print("> attackDist");
				rigidbody.useGravity = true;
				// While a hit-reaction clip plays on model, the soldier neither turns nor moves,
				// but gravity has already been turned back on.
				if(!model.animation.IsPlaying("hit1")&&!model.animation.IsPlaying("fallBack")&&!model.animation.IsPlaying("fallToFace")) {
								
						model.animation.Stop(attackAnim.name);	
				localSpeed = tempspeed;
				
				
				// Constraints are released for the walk; the attack branch and the inactive branch
				// freeze them again.
				rigidbody.constraints = RigidbodyConstraints.None; 
               	isZombieHitPlayer=false;
              	_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(destPoint.position - _me.position), Time.deltaTime * 9f);
				 _me.eulerAngles = new Vector3(0,_me.eulerAngles.y,0);
	           Vector3 forward = _me.TransformDirection(0, 0,localSpeed);
              
              rigidbody.MovePosition(
	new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+forward*Time.deltaTime);
				
					    // Played on every walking frame, so the move clip runs even before the
					    // delayed ZombieRun call.
					    model.animation.Play(moveAnim.name);
			
			
			
				  if(!isZombieRun)
                  {
                
					isZombieRun = true;
                	Invoke("ZombieRun", 2.0f);
 
                  }
				  
				}
            }
			
            else if(Vector3.Distance(_me.position,destPoint.position) <= attackDist)
            {
				// With localSpeed at 0, the MovePosition in Attack leaves the soldier in place.
				localSpeed = 0f;
				Attack();
 rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation; 

			}else
			{
			  // Reached only while isEnemyHitDown is set and the soldier is farther than
			  // attackDist from destPoint.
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
			 // Turns toward the player rather than destPoint, keeping only the yaw.
			 _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9f);
			 _me.eulerAngles = new Vector3(0,_me.eulerAngles.y,0);
   Vector3 forward = _me.TransformDirection(0, 0,localSpeed);
   rigidbody.MovePosition(
	new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+forward*Time.deltaTime);
		
		
        model.GetComponent<CapsuleCollider>().direction = 1;
        Vector3 newCenter = new Vector3(0f, 1f, 0.14f);
        model.GetComponent<CapsuleCollider>().center = newCenter;
		// Replays the attack clip on each call, stopping other clips on the same layer.
		model.animation.Play(attackAnim.name, PlayMode.StopSameLayer);
		
		isZombieRun = false;
		
            if (model.animation.IsPlaying(attackAnim.name))
            {
                Invoke("Spark", 0.5f);
               
                Vector3 direction = player.transform.position - transform.position;
				RaycastHit hit;
				int hitRoll=Random.Range(0,5);
				// The ray starts 0.4 units above this transform and stops at the first collider it
				// meets.
				if(Physics.Raycast(transform.position+new Vector3(0f,0.4f,0f), direction, out hit))
				{
					
					
						if(hit.collider.tag=="Player"|hit.collider.tag=="MainCamera")
						{
							print(hit.collider.tag);
						
						 // Takes 180 health per second per soldier while unpaused, at any frame
						 // rate, with no level check.
						 if(!GamePlay.isPause)
						 GamePlay.playerHealth-=180f*Time.deltaTime;
					
						
						}
					
                    // Rolled on each firing frame for any surface the ray hits; a 0 sets the
                    // shared isZombieHitPlayer and may schedule the attack sound.
                    if (hitRoll == 0)
                    {
                        isZombieHitPlayer=true;
						Vector3 incomingVec = hit.point - transform.position;
 
        Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
 
        Debug.DrawLine(transform.position, hit.point, Color.red);
 
        Debug.DrawRay(hit.point, reflectVec, Color.green);


                        // Only one sound is pending at a time; PlayAudioClip clears isZombieHit
                        // when it plays 1.3 s later.
                        if (!isZombieHit)
                        {
							isZombieHit=true;
                            
                            Invoke("SoliderHitPlayer", 1.3f);
												
						}
                    }
				}

            }
			
    }




 /// <summary>
 /// Uses this object's own Animation: it cross-fades to stand-to-squat for 0.6 s, then to the
 /// attack clip, then waits one attack clip length.
 /// </summary>
 IEnumerator AttackAnimation()
    {

               
                animation.CrossFade(StandToSquadAnim.name);
				yield return new WaitForSeconds(0.6f);
				model.animation.Stop(StandToSquadAnim.name);
                animation.CrossFade(attackAnim.name);
                Invoke("Spark", 0.5f);
                yield return new WaitForSeconds(animation[attackAnim.name].length);

            
    }
void ZombieRun()
{
	model.animation.Play(moveAnim.name);
}
private void SoliderHitPlayer()
{
		
PlayAudioClip (zombieAttack1, transform.position, 0.7f);

}
	
 void ReloadAnimStop()
    {
        isEnemyHitDown = false;
        model.animation.Stop(ReloadAnim.name);
    }
/// <summary>
/// Plays the clip from a temporary object with minDistance 20 and again through this object's
/// AudioSource at volume scale 2, destroys the temporary object after the clip length, and clears
/// isZombieHit.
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
