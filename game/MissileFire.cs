/*
 * While the stored MissileFire preference is 1, switches the view to playerCamera. After ten such
 * frames it disables player control and moves this object up its local Y axis at 20 units per
 * second. Maincamera restores the cameras and records GameOver.
 */
using UnityEngine;
 
public class MissileFire : MonoBehaviour
{
public FPSController fpsController;
public FPSInputController fpsInputController;
public GunHanddle gunHandle;

public Camera playerCamera;
public Camera mainCamera;
public Camera gunView;
	public GameObject soldier;
	 public float timing = 6f;
    private bool animationOnce = true;
	public int counter;
	
 public GameObject player;
 void Start()
 {
	 PlayerPrefs.SetInt("GameOver",0);
 counter=0;
 playerCamera.enabled=false;
 }
 void Update()
 {
     if(PlayerPrefs.GetInt("MissileFire")==1)
     {
	
       playerCamera.enabled=true;
					mainCamera.enabled=false;
					gunView.enabled=false;
		// counter counts the frames since the flag was seen, so the climb starts on the eleventh
		// frame.
		if(counter>=10)
		{
		fpsController.enabled=false;
		fpsInputController.enabled=false;
		gunHandle.enabled=false;
	 transform.Translate(0f, Time.deltaTime * 20f, 0f);
		}
     counter++;
     
   }
 }
 
 
 void Maincamera()
 {
			playerCamera.enabled=false;
					mainCamera.enabled=true;
       				gunView.enabled=true;
						  PlayerPrefs.SetInt("GameOver",1);
 }


 void WasteTime()
 {
	 
	 }
}
