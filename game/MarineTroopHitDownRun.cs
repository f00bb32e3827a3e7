/*
 * Drives one enemy soldier that becomes active when the player comes within activation range. When
 * the player is close it plays a reload once; otherwise it turns toward the player and walks at
 * them. Inside attack range it stops, fires and raycasts at the player to drain health. Update
 * picks one branch per frame by distance, and Attack does the firing. Delayed Invoke calls to
 * ZombieRun, ReloadAnimStop, SoliderHitPlayer and Spark finish animations and sounds later. The
 * static flags are shared by every instance of the class.
 */
using System.Collections;
using UnityEngine;
 
public class MarineTroopHitDownRun: MonoBehaviour
{

 

	/// <summary>
	/// Set when the random roll is 0 on any surface the ray hits; cleared on each frame this
	/// soldier chases.
	/// </summary>
	public static bool isZombieHitPlayer=false;
	/// <summary>
	/// Guards SoliderHitPlayer so only one attack sound is pending at a time; PlayAudioClip clears
	/// it.
	/// </summary>
	bool isZombieHit;
	
	/// <summary>
	/// Set when the delayed ZombieRun is scheduled and cleared by Attack, so the run clip is queued
	/// once per chase rather than every frame.
	/// </summary>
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

    public static bool isDrawBloodTexture;
	public static bool isDrawBloodTexture1;
    public float localSpeed = 5f;
   private float damage = 0.5f;
   /// <summary>
   /// Static, so while one instance is reloading, every instance of this class skips its reload and
   /// chase branches.
   /// </summary>
   public static bool isEnemyHitDown;
	/// <summary>
	/// Set after the first reload and never cleared, so each soldier reloads at most once.
	/// </summary>
	bool isEnemyReloadComplete;
    public GameObject flame;
	public Transform flamePos;
	public Transform player;
	public Transform zombieForDist;
	public Transform playerForDist;
	/// <summary>
	/// Keeps the starting localSpeed so it can be restored after the attack branch sets the speed
	/// to zero.
	/// </summary>
	float tempspeed;
	
	void Start()
	{
	// Both player references point at the object named Player; zombieForDist is not set here and
	// must come from the inspector.
	player=GameObject.Find("Player").transform;
	playerForDist=GameObject.Find("Player").transform;
		 tempspeed = localSpeed;
        if (!_me)
         _me =  transform;
		 model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		  model.animation.Stop(attackAnim.name); 
		   model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		    model.animation[idleAnim.name].wrapMode = WrapMode.Once;
	}
	
	
	/// <summary>
	/// Spawns the muzzle flame at flamePos and removes it after 0.06 seconds.
	/// </summary>
	void Spark()
    {
        GameObject fire = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
        Destroy(fire, .06f);

    }
	public int counter;
	 public AudioClip fireMusic;
	 private float time = 0f;
	private float alpha;
    void Update()
	{
	
	
		// Activation is measured between playerForDist and zombieForDist, which can differ from
		// the player and this transform that the branches below use.
		if(Vector3.Distance(playerForDist.position, zombieForDist.position) <= zombieActivationDistance)
		{
		rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation; 
		// The reload branch is tested first. With the default reloadDistance and attackDist both
		// 5, the first time the player comes within 5 units the soldier reloads instead of
		// attacking; later frames fall to the attack branch.
		if(Vector3.Distance(_me.position,player.position) <= reloadDistance & !isEnemyHitDown & !isEnemyReloadComplete)
		{ 
		        isEnemyHitDown = true;
				 model.animation.Stop(StandToSquadAnim.name);
				 model.animation.Stop(attackAnim.name);
					 model.animation[ReloadAnim.name].wrapMode= WrapMode.Once;
        			 model.animation[ReloadAnim.name].layer=6;
        		   
        			 model.animation.Play(ReloadAnim.name);
					// ReloadAnimStop clears isEnemyHitDown after 2 seconds; until then the final
					// else branch runs.
					Invoke("ReloadAnimStop",2f);
						rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation; 
					isEnemyReloadComplete=true;
		}else if(Vector3.Distance(_me.position,player.position) > attackDist & !isEnemyHitDown)
            {
				
				
				localSpeed = tempspeed;
				
				
               	isZombieHitPlayer=false;
              	// Slerp at deltaTime*9 turns the soldier part of the way each frame; the Euler
              	// reset then keeps only the yaw, so it never tilts toward a player above or below
              	// it.
              	_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9f);
				 _me.eulerAngles = new Vector3(0,_me.eulerAngles.y,0);
	           // localSpeed is in units per second: with 5 and a 0.02 s frame, forward*deltaTime
	           // moves 0.1 units.
	           Vector3 forward = _me.TransformDirection(0, 0,localSpeed);
              rigidbody.MovePosition(
	new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+forward*Time.deltaTime);
				
				  if(!isZombieRun)
                  {
                
					isZombieRun = true;
                	Invoke("ZombieRun", 2.0f);
 
                  }
            }
			
            else if(Vector3.Distance(_me.position,player.position) <= attackDist)
            {
				localSpeed = 0f;
				
                 
					// Started again on every frame the player stays in range, so the attack
					// cross-fade and a Spark are scheduled each frame.
					StartCoroutine(AttackAnimation());
					Attack();
 rigidbody.constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation; 

			}else
			{
			  // Reached only while isEnemyHitDown is set and the player is beyond attackDist, that
			  // is, during a reload.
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
   // localSpeed is 0 when this is called from Update's attack branch, so the move keeps the
   // position and only the turn takes effect.
   Vector3 forward = _me.TransformDirection(0, 0,localSpeed);
   rigidbody.MovePosition(
	new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z)+forward*Time.deltaTime);
		
		
        // Sets the model's capsule to the Y axis with a raised center while attacking.
        model.GetComponent<CapsuleCollider>().direction = 1;
        Vector3 newCenter = new Vector3(0f, 1f, 0.14f);
        model.GetComponent<CapsuleCollider>().center = newCenter;
		
		isZombieRun = false;
		
            // Firing only happens on frames where the attack clip is playing.
            if (model.animation.IsPlaying(attackAnim.name))
            {
                Invoke("Spark", 0.5f);
               
                isDrawBloodTexture=true;
				Vector3 direction = player.transform.position - transform.position;
				RaycastHit hit;
				// The int overload excludes the maximum, so hitRoll is 0 to 4 and hitRoll == 0 has a
				// 1 in 5 chance.
				int hitRoll=Random.Range(0,5);
				// The ray starts slightly offset from this transform and stops at the first
				// collider, so anything between the soldier and the player takes the hit instead.
				if(Physics.Raycast(transform.position+new Vector3(0.2f,0.2f,0.2f), direction, out hit))
				{
					
					
						if(hit.collider.tag=="Player"|hit.collider.tag=="MainCamera")
						{
							
							if(counter==10000)
							{
								   Debug.Log("MusicPlaying");
								 audio.PlayOneShot(playerHit2);
							
							}
							
						 isDrawBloodTexture= true;
						
						 isDrawBloodTexture1 = true;
						 if(!GamePlay.isPause)
						 {
						   		// counter counts unpaused hit frames. playerHit2 sounds at 20 and
						   		// playerHit1 at 60, then counter resets to 0 and is incremented to
						   		// 1, giving one pair of sounds per 60 hit frames.
						   		if(counter==20)
							{
								       Debug.Log("MusicPlaying");
								 audio.PlayOneShot(playerHit2);
							
							}
						 		// Damage is scaled by the frame time while the ray hits and the game
						 		// is unpaused: level1 loses 54 health per second and level2 loses 78,
						 		// at any frame rate. Any other level takes no damage.
						 		if(Application.loadedLevelName=="level1")
							     GamePlay.playerHealth-=54f*Time.deltaTime;
						 		if(Application.loadedLevelName=="level2")
							     GamePlay.playerHealth-=78f*Time.deltaTime;
							
							if(counter==60)
							{ 
								 audio.PlayOneShot(playerHit1);
							counter=0;
							}
							counter++;
							Debug.Log(counter);
					}
						
						}
					
                    // The roll is checked for any surface the ray hits, not only the player, so
                    // isZombieHitPlayer can also be set by a hit on a wall.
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
                            
                            // SoliderHitPlayer plays 1.3 s later through PlayAudioClip, which
                            // clears isZombieHit so a later roll of 0 can schedule the next sound.
                            Invoke("SoliderHitPlayer", 1.3f);
												
						}
						
						
                    }
					
				}
                
            }
			// Cleared before returning, so isDrawBloodTexture is only true during this call, while
			// isDrawBloodTexture1 stays set.
			isDrawBloodTexture= false;
			
    }




 IEnumerator AttackAnimation()
    {

               
                model.animation.CrossFade(attackAnim.name);
                Invoke("Spark", 0.5f);
                // Nothing follows the wait, so the coroutine ends one clip length after the
                // cross-fade.
                yield return new WaitForSeconds(model.animation[attackAnim.name].length);

            
    }
void ZombieRun()
{
	// Runs 2 s after the chase starts; the move clip loops because of the wrap mode set in Start.
	model.animation.Play(moveAnim.name);
}
private void SoliderHitPlayer()
{
		
PlayAudioClip (zombieAttack1, transform.position, 0.7f);

}

 /// <summary>
 /// Releases the shared hit-down flag for every instance and ends the reload clip.
 /// </summary>
 void ReloadAnimStop()
    {
        isEnemyHitDown = false;
        model.animation.Stop(ReloadAnim.name);
    }
/// <summary>
/// Plays the clip twice: from a temporary object at the given position with minDistance 20, so it
/// stays at full volume within 20 units, and through this object's AudioSource at volume scale 2.
/// The temporary object is destroyed after the clip length, and isZombieHit is cleared.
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
