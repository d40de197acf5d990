/*
 * Drives the player ball. Update moves it along negative x, applies key impulses, recolours the
 * ball and lights, and handles pause and game over. OnTriggerEnter scores yellow cubes, grays the
 * ground materials on purple cubes, and checks the ball's colour against the tag of each ground it
 * lands on. The score links the two: triggers raise or halve it, and Update ends the game once it
 * is 24 or less.
 */
using UnityEngine;

public class Sphere : MonoBehaviour {
	public Rigidbody rb;
	public Renderer rend; 
	public Material red;
	public Material green;
	public Material blue;
	public Material gray;
	public GameObject GreenGroundPrefab;
	public GameObject RedGroundPrefab;
	public GameObject BlueGroundPrefab;
	public GameObject GrayGroundPrefab;
	public GameObject WallLeftPrefab;
	public GameObject WallRightPrefab;
	public bool isPause;
	public GameObject textgameobject;
	public AudioSource ballroll;
	public AudioSource balljump;
	public AudioSource ballcolor;
	public AudioSource yellowcube;
	public AudioSource purplecube;
	public AudioSource matchsuccess;
	public AudioSource matchfail;
	public AudioSource ballLand;
	public AudioSource AmbientLight;
	public AudioSource lightswitch;
	public AudioSource SpecialMode;
	int Specialmode;
	public Light Light1;
	public Light Light2;
	/// <summary>
	/// Must start above 24, or the first Update loads GameOver.
	/// </summary>
	public int score;
	// Use this for initialization
	
	void Start () {
		rb = GetComponent<Rigidbody>();
		rend = GetComponent<Renderer>();
		// These write shared materials, so every object using them changes colour; they are
		// restored here after a purple cube has grayed them.
		BlueGroundPrefab.GetComponent<Renderer>().sharedMaterial.color = Color.blue;
		RedGroundPrefab.GetComponent<Renderer>().sharedMaterial.color = Color.red;
		GreenGroundPrefab.GetComponent<Renderer>().sharedMaterial.color = Color.green;
		Light1.color = Color.white;
		Light2.color = Color.white;
		AmbientLight.GetComponent<AudioSource> ().Play ();
	}
	
	
	/// <summary>
	/// Scores yellow cubes and checks the ball's colour against the ground tag.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("YellowCube"))
		{
			other.gameObject.SetActive(false);
			yellowcube.GetComponent<AudioSource> ().Play ();
			score += 20;
		}

		if(other.gameObject.CompareTag("PurpleCube"))
		{
			Specialmode = 1;
			other.gameObject.SetActive(false);
			purplecube.GetComponent<AudioSource>().Play ();
			// Only the look changes; tags stay the same, so landing checks still use each tile's
			// original colour.
			BlueGroundPrefab.GetComponent<Renderer>().sharedMaterial.color = Color.gray;
			RedGroundPrefab.GetComponent<Renderer>().sharedMaterial.color = Color.gray;
			GreenGroundPrefab.GetComponent<Renderer>().sharedMaterial.color = Color.gray;
			SpecialMode.GetComponent<AudioSource>().Play ();
		}

		if(other.gameObject.CompareTag("GreenGround"))
		{
			ballLand.GetComponent<AudioSource> ().Play ();
			// PlayDelayed takes seconds, so the rolling sound starts 20 seconds after landing.
			ballroll.GetComponent<AudioSource>().PlayDelayed(20);
			// rend.material is the ball's own material, whose colour the Q, W and E keys set.
			if (rend.material.color == Color.green) 
			{	matchsuccess.GetComponent<AudioSource>().Play ();

			} 
			else 
			{  	matchfail.GetComponent<AudioSource>().Play ();
				// Halving uses integer division: 45 loses 22 and becomes 23, which is 24 or less,
				// so the next Update ends the game.
				score -= score/2;
			}

		}

		if(other.gameObject.CompareTag("RedGround"))
		{
			ballLand.GetComponent<AudioSource> ().Play ();
			ballroll.GetComponent<AudioSource>().PlayDelayed(20);
			if (rend.material.color == Color.red) 
			{
				matchsuccess.GetComponent<AudioSource>().Play ();
			} 
			else 
			{	matchfail.GetComponent<AudioSource>().Play ();
				score -= score/2;
			}

		}

		if(other.gameObject.CompareTag("BlueGround"))
		{
			ballLand.GetComponent<AudioSource> ().Play ();
			ballroll.GetComponent<AudioSource>().PlayDelayed(20);
			if (rend.material.color == Color.blue) 
			{	matchsuccess.GetComponent<AudioSource>().Play ();

			} 
			else 
			{ matchfail.GetComponent<AudioSource>().Play ();
				score -= score/2;
				}
		}

		if(other.gameObject.CompareTag("GrayGround"))
		{
			ballroll.GetComponent<AudioSource>().Play ();
		}
	}
	

	void Update ()
	{
		Debug.Log(score);
		// The step is fixed per frame; the deltaTime term adds only about 0.0017 at 60 frames per
		// second.
		transform.Translate( -(1+ 0.1f * Time.deltaTime ), 0,  0);
		if (score <= 24)
		{
			Application.LoadLevel("GameOver");
		}

		if (Input.GetKeyDown(KeyCode.A))
		{
			// Sideways steering is an impulse along z: A pushes toward negative z and D toward
			// positive z.
			rb.AddForce(Vector3.forward * -3, ForceMode.Impulse);
		}

		if (Input.GetKeyDown(KeyCode.D) )
		{
			rb.AddForce(Vector3.forward * 3, ForceMode.Impulse);
		}

		if (Input.GetKeyDown(KeyCode.Space))
		{
			rb.AddForce(Vector3.up * 3, ForceMode.Impulse);
			balljump.GetComponent<AudioSource>().Play();
		}

		if (Input.GetKeyDown(KeyCode.Q))
		{
			// Sets the colour that OnTriggerEnter compares against ground tags, and tints both
			// lights to match.
			rend.material.shader = Shader.Find("Specular");
			rend.material.color = Color.red;
			Light1.color = Color.red;
			Light2.color = Color.red;
			ballcolor.GetComponent<AudioSource>().Play();
			lightswitch.GetComponent<AudioSource>().PlayDelayed(20);
		}

		if (Input.GetKeyDown(KeyCode.W))
		{
			rend.material.shader = Shader.Find("Specular");
			rend.material.color = Color.blue;
			Light1.color = Color.blue;
			Light2.color = Color.blue;
			ballcolor.GetComponent<AudioSource>().Play();
			lightswitch.GetComponent<AudioSource>().PlayDelayed(20);
		}

		if (Input.GetKeyDown(KeyCode.E))
		{
			rend.material.shader = Shader.Find("Specular");
			rend.material.color = Color.green;
			Light1.color = Color.green;
			Light2.color = Color.green;
			ballcolor.GetComponent<AudioSource>().Play();
			lightswitch.GetComponent<AudioSource>().PlayDelayed(20);
		}
			
		
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Only turning pause on has an effect; pause.Res later sets timeScale back to 1 and
			// reloads Game.
			isPause = !isPause;
			if(isPause)
			{
				Time.timeScale = 0;
				Application.LoadLevel("Pause");
			}
		}

	}
}
