/*
 * Drives the camera: while GameManager reports INIT, SUBMTSCORE or SHOWSCORE, Update orbits
 * Camera.main around the object tagged root, or around the ball when there is none. StartWin
 * switches Update to the win sequence, which enables WinCamera and a second later spawns the win
 * prefab at FRSpawnPoint and deactivates this object. The other public methods move the camera
 * toward the winning object and delay a wind sound.
 */
using UnityEngine;
using System.Collections;

public class InitCamera : MonoBehaviour
{
		public static InitCamera Instance;
		private float m_angle;

		public float spinSpeed = 10.0f;
		public Vector3 cameraOffset = new Vector3 (30, 30, 30);
		public Vector3 cameraOffsetStartUp = new Vector3 (30, 30, 30);
		public bool m_on = false;
		private Vector3 moveTO = Vector3.zero;
		[HideInInspector]
		public GameObject
				WinObject;
		[HideInInspector]
		public bool isWin = false;
		bool isStopMoving = false;
		bool isStartMoving = false;
		bool isStartMOvingStart = false;
		float nextStarMoving = 0;
		public GameObject WinUIRoot;
		public GameObject monsterBallWin;
		public Vector3 previospos;
		bool isInHole = false;
		bool isShowScore = false;
		bool isStartMovingLeft = false;
		public bool isCollideGrounded=false;
		private GameObject OriginalBAll = null;
		public AudioClip winAudioClip;
		public AudioClip windAudioClip2;
		float xpos = 0;
		
		public void OnEnable ()
		{
				GameManager.onEnterState += this.onEnterState;
		}
		
		public void OnDisable ()
		{
				GameManager.onEnterState -= this.onEnterState;
		}
		/// <summary>
		/// Every other state stops the orbit but keeps m_angle, so a resumed orbit carries on from
		/// the same angle.
		/// </summary>
		public void onEnterState (string stateID)
		{
				if (stateID.Equals (GameScript.State.INIT.ToString ()) || stateID.Equals (GameScript.State.SUBMTSCORE.ToString ()) || stateID.Equals (GameScript.State.SHOWSCORE.ToString ())) {
						m_on = true;
				} else {
						m_on = false;
				}
		}

		// Update is called once per frame
		public void Update ()
		{

				if (!isWin) {

						if (m_on) {
								BallScript ball = (BallScript)FindObjectOfType (typeof(BallScript));
								GameObject root = GameObject.FindGameObjectWithTag ("root");
								
								if (ball != null) {
										Camera myCamera = Camera.main;
					
										if (myCamera) {
												if(root!=null){
													Vector3 p = root.transform.position;
													
													// The offset is rotated m_angle degrees about world
													// up; at 90 degrees, (30,30,30) becomes (30,30,-30),
													// so the camera circles at a constant height.
													myCamera.transform.position = p + Quaternion.AngleAxis (m_angle, Vector3.up) * (cameraOffsetStartUp);
													myCamera.transform.LookAt (p);

												}else{
													Vector3 pos = ball.getPos();
													myCamera.transform.position = pos + Quaternion.AngleAxis(m_angle, Vector3.up) * (cameraOffsetStartUp);
												
													myCamera.transform.LookAt (pos);
												}	
										}
								}
					
								// The angle grows by spinSpeed degrees per second, is never
								// wrapped, and advances even when no ball is found.
								m_angle += Time.deltaTime * spinSpeed;
						}
				} else {
						// This repeats every frame while isWin; once SpawnWinBird deactivates this
						// GameObject, Update and its coroutines stop.
						GameObject.Find ("WinCamera").GetComponent<Camera> ().enabled = true;
						StartCoroutine (SpawnWinBird ());
				}
		
		}

		/// <summary>
		/// After one second it places a new monsterBallWin at the FRSpawnPoint pose and gives
		/// WinCamera a listener, plus the win sound when music is on.
		/// </summary>
		IEnumerator SpawnWinBird ()
		{
				yield return new WaitForSeconds (1f);
				GameObject MB = (GameObject)Instantiate (monsterBallWin);
				GameObject Hole = GameObject.FindGameObjectWithTag ("FRSpawnPoint");
				MB.transform.position = Hole.transform.position;
				MB.transform.rotation = Hole.transform.rotation;
				GameObject.Find ("WinCamera").AddComponent<AudioListener> ();
				
				if (PlayerPrefs.GetInt ("MusicActive", 1) == 1) {
						GameObject.Find ("WinCamera").AddComponent<AudioSource> ();
						GameObject.Find ("WinCamera").AddComponent<PlaySoundWithDelay>().PlaySound(winAudioClip);

				}

				this.gameObject.SetActive (false);

		}

		public void StartMovingTowerdCharacter ()
		{

				GameObject goal = GameObject.FindGameObjectWithTag ("Hole");
				cameraOffset=new Vector3(0,1,5);
				Vector3 newpos;
				Camera myCamera = Camera.main;
				// Only an exact -1 in the rotation's y component flips the offset's z from +5 to
				// -5.
				if (goal.transform.rotation.y == -1.0f) {
						newpos = WinObject.transform.position + new Vector3 (0, 1, -5);
				
						// The lerp factor is deltaTime*100, about 1.67 at 60 fps, which Lerp
						// clamps to 1, so the camera jumps almost directly to newpos.
						myCamera.transform.position = Vector3.Lerp (transform.position, newpos, Time.deltaTime * 100);
						
						
						myCamera.transform.LookAt (WinObject.transform.position);
				} else {
				
						newpos = WinObject.transform.position + cameraOffset;
				
						myCamera.transform.position = Vector3.Lerp (transform.position, newpos, Time.deltaTime * 100);
						
						
						myCamera.transform.LookAt (WinObject.transform.position);

				}

				// The arrival test measures this object's transform against newpos, not
				// Camera.main's.
				if (Vector3.Distance (transform.position, newpos) < 0.5) {
						isStartMOvingStart = false;
						EventDelegate.AnimationChange(EnumAnimationType.Win);
				}
		}

		/// <summary>
		/// Setting isWin makes the next Update switch to WinCamera; every PallRandomAnimation in
		/// the scene is stopped.
		/// </summary>
		public void StartWin (GameObject _WinObject,GameObject _OriginalBall)
		{
				cameraOffset=new Vector3(0,2,7);
				WinObject = _WinObject;
				isWin = true;
				GameObject Hole = GameObject.FindGameObjectWithTag ("FRSpawnPoint");
			if (WinObject != null) {
					moveTO = new Vector3 (WinObject.transform.position.x, Hole.transform.position.y - 1.5f, WinObject.transform.position.z + 0.4f);
			}
				PallRandomAnimation[] allObjects = FindObjectsOfType(typeof(PallRandomAnimation)) as PallRandomAnimation[];
				
				foreach (PallRandomAnimation gObject in allObjects)
				{
						gObject.StopAnimation();
				}
		}

		IEnumerator playAgain ()
		{
				yield return new WaitForSeconds (0.9f);
		}

		public void StartMovingLeft ()
		{
				isCollideGrounded = true;
				isStartMovingLeft = true;

				if (WinObject) {

						xpos = WinObject.transform.position.x;
				}

				
				StartCoroutine (DelaySound ());
		}

		IEnumerator DelaySound ()
		{
				yield return new WaitForSeconds (1.1f);
		
				AudioSource Ac = FindObjectOfType (typeof(AudioSource)) as AudioSource;
				
				if (PlayerPrefs.GetInt ("MusicActive", 1) == 1) {
						Ac.PlayOneShot (windAudioClip2);
				}
		}

		private void onGameStart ()
		{
		}


		void Start ()
		{
				// Instance is assigned only here, so it stays null for callers that run before
				// this object's Start.
				Instance = this;
		}

}
