/*
 * Drives the player character of a touch game. Each LateUpdate it spawns any armed trap, steps
 * four roll states, turns a touch on layer 23 into a Destination, walks toward it at a speed cut
 * by bag weight and slow zones, and clamps the character to the play area. Trigger contacts feed
 * the same state: gifts add 0.5 to the weight Peso (1 to 3) and may arm one trap, the deposit
 * turns weight into points, ice starts a slide, and layer 18 ends the game. Collisions block
 * sideways moves through StopFromLeft and StopFromRight. Static fields share score, touch gating
 * and roll states with other classes, and Start resets them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
	//GameObjects
	public GameObject TheGameOver;
	public GameObject TheBack;

	/// <summary>
	/// Bag weight: starts at 1 and grows by 0.5 per gift up to 3. It divides walking speed and
	/// picks the bag's size, and most checks compare it exactly against 1, 1.5, 2, 2.5 or 3.
	/// </summary>
	float Peso;

	/// <summary>
	/// Shown when Peso reaches 3 and hidden again at the deposit.
	/// </summary>
	public GameObject FULL;
	
	/// <summary>
	/// Score of the current run, static so other classes can read it; Start sets it back to 0.
	/// </summary>
	public static float PointsInGame;
	public TextMesh PointsHUD;
	/// <summary>
	/// Marker prefab spawned at the touch point; LastPointer holds the one live copy, which is
	/// destroyed before a new one is made.
	/// </summary>
	public GameObject ClickPointer;
	GameObject LastPointer;
	
	//Vetores
	public Vector3 Destination;
	
	//Mecânica global
	float PointerTimer;
	/// <summary>
	/// Set by a collision on that side. While set, targets further toward that side become
	/// vertical-only moves.
	/// </summary>
	bool StopFromLeft;
	bool StopFromRight;

	//Animações
	public Animator anim;
	public Animator Baganim;

	//Audios
	public AudioClip PinguinHit;
    public AudioClip Dead;
    public AudioClip CatchGiftOne;
    public AudioClip CatchNormal;
    public AudioClip CatchLastFull;
    public AudioClip CatchFullBag;
    public AudioClip GiftOne;
    public AudioClip GiftsNormal;
    public AudioClip GiftsFull;
	public AudioClip JogaBomba;
	public AudioClip RisoMalefico;
	public AudioClip EscorregaGelo;
	public AudioClip Gelo;
	public AudioClip CageSound;
	
	//Mecânica de CTRF
	public static bool FirstClickProblem;
	public static bool ClickProblem;
	
	//Mecânica de Morte
	public static int NumberOfDeaths;
	
	//Habilidades
	public GameObject BotRoll1;
	public GameObject BotRoll2;
	public GameObject BotRoll3;
	public GameObject BotRoll4;
	
	/// <summary>
	/// Roll states read in LateUpdate. 1 is the running value. 0 stops the animator once and
	/// becomes -1. 2 shows the damaged sprite and becomes 3. 3 counts down the matching
	/// RestoreBotRoll timer and returns to 1. Nothing in this class writes 0 or 2; it only reacts
	/// to them.
	/// </summary>
	public static int VarBotRoll1;
	public static int VarBotRoll2;
	public static int VarBotRoll3;
	public static int VarBotRoll4;
	
	/// <summary>
	/// Repair countdown in seconds for state 3: 10 for the first repair after Start, and 60 for
	/// each repair after that.
	/// </summary>
	float RestoreBotRoll1;
	float RestoreBotRoll2;
	float RestoreBotRoll3;
	float RestoreBotRoll4;
	
	public Sprite DamagedRoll;
	
	/// <summary>
	/// Cage prefab; TheCageTemp is the live copy and TheCageTime its remaining life in seconds.
	/// </summary>
	public GameObject TheCage;
	GameObject TheCageTemp;
	float TheCageTime;
	
	/// <summary>
	/// Ice strike prefab; IceStrikeTemp is the live copy and IceStrikeTime its remaining life in
	/// seconds.
	/// </summary>
	public GameObject IceStrike;
	GameObject IceStrikeTemp;
	float IceStrikeTime;
	/// <summary>
	/// True from entering a layer 27 trigger until leaving one. While true, walking is replaced by
	/// a straight slide along InIceDirection.
	/// </summary>
	bool InIce;
	Vector3 InIceDirection;
	
	public GameObject SlowPool;
	/// <summary>
	/// Speed factor: 0.5 inside a layer 25 trigger, 1 otherwise.
	/// </summary>
	float SlowDown;

	/// <summary>
	/// Armed traps waiting for LateUpdate to spawn or hand off. A gift arms at most one, and only
	/// while all four are false.
	/// </summary>
	bool TheCageActivated;
	bool IceStrikeActivated;
	bool SlowPoolActivated;
	bool BombActivated;

	/// <summary>
	/// Resets every per-run value, including the static ones shared with other classes, and reads
	/// the stored death count.
	/// </summary>
	void Start()
	{
		Peso = 1f;
		PointsInGame = 0;
		PointsHUD.text = "0";
		// If the character does not start at x 0, it walks toward this point from the first frame,
		// because walking is keyed on x.
		Destination = new Vector3(0,2.7f,0);
		PointerTimer = 0;
		StopFromLeft = false;
		StopFromRight = false;
		FirstClickProblem = true;
		ClickProblem = false;
		// Persisted under NDeaths. It goes up by one on each death, and ShowGameOver reads it to
		// decide on the ad.
		NumberOfDeaths = PlayerPrefs.GetInt("NDeaths",0);
		VarBotRoll1 = 1;
		VarBotRoll2 = 1;
		VarBotRoll3 = 1;
		VarBotRoll4 = 1;
		RestoreBotRoll1 = 10f;
		RestoreBotRoll2 = 10f;
		RestoreBotRoll3 = 10f;
		RestoreBotRoll4 = 10f;
		TheCageActivated = false;
		IceStrikeActivated = false;
		SlowPoolActivated = false;
		BombActivated = false;
		TheCageTime = 10;
		IceStrikeTime = 10;
		InIce = false;
		InIceDirection = Vector3.zero;
		SlowDown = 1f;
	}

	// Update is called once per frame
	void LateUpdate()
	{
		// Everything below is skipped while the game is over or paused, so timers, walking and
		// input freeze. The order matters: traps, rolls, touch, walk, then the edge lock, which
		// corrects the position the walk produced in the same frame.
		if(!GameEngine.GameOver && !HUDManager.InPause)
		{
			if(TheCageActivated)
			{
				// The cage is placed only while the character's y is in [-0.5, 1). Otherwise the
				// flag stays armed and is retried every frame.
				if(transform.position.y >= -0.5f)
				{
					if(transform.position.y < 1f)
					{
						// The cage goes at a fixed point, not at the character.
						TheCageTemp = Instantiate(TheCage,new Vector3(0,0,9),Quaternion.identity);
						TheCageActivated = false;
						SoundJim(11);
						SoundJim(12);
					}
				}
			}

			// The countdown runs only while a cage exists and is set back to 10 when the cage is
			// destroyed, so each cage lasts about 10 seconds.
			if(TheCageTemp != null)
			{
				if(TheCageTime > 0)
				{
					TheCageTime -= Time.deltaTime;
				}
				else
				{
					Destroy(TheCageTemp);
					TheCageTime = 10;
				}
			}

			if(IceStrikeActivated)
			{
				SoundJim(11);
				SoundJim(13);
				// The int overload of Random.Range excludes the maximum, so this is 1 or 2: lane x
				// -0.7 or 0.7.
				int RandomLane = Random.Range(1,3);

				if(RandomLane == 1)
				{
					IceStrikeTemp = Instantiate(IceStrike,new Vector3(-0.7f,-0.4f,8f),Quaternion.identity);
				}
				else if(RandomLane == 2)
				{
					IceStrikeTemp = Instantiate(IceStrike,new Vector3(0.7f,-0.4f,8f),Quaternion.identity);
				}

				IceStrikeActivated = false;
			}

			if(IceStrikeTemp != null)
			{
				if(IceStrikeTime > 0)
				{
					IceStrikeTime -= Time.deltaTime;
				}
				else
				{
					// An expired strike is kept while InIce is true and destroyed on the first
					// frame after it turns false.
					if(!InIce)
					{
						Destroy(IceStrikeTemp);
						IceStrikeTime = 10;
					}
				}
			}

			if(SlowPoolActivated)
			{
				SoundJim(11);
				// The int overload gives x in -2 to 1, and the float overload gives y in [-1.5,
				// 1].
				Instantiate(SlowPool,new Vector3(Random.Range(-2,2),Random.Range(-1.5f,1f),8f),Quaternion.identity);
				SlowPoolActivated = false;
			}

			if(BombActivated)
			{
				// The bomb waits until y is at least 0, then hands over to GameEngine through
				// NextisBomb.
				if(transform.position.y >= 0)
				{
					GameEngine.NextisBomb = true;
					BombActivated = false;
				}
			}

			//---------------------------------- Mecânica de Rolos

			if(VarBotRoll1 == 0)
			{
				// State 0 stops the roll animation and moves to -1, so this runs for one frame
				// only. -1 has no branch here, so that roll stays stopped.
				BotRoll1.GetComponent<Animator>().enabled = false;
				VarBotRoll1 = -1;
			}
			if(VarBotRoll2 == 0)
			{
				BotRoll2.GetComponent<Animator>().enabled = false;
				VarBotRoll2 = -1;
			}
			if(VarBotRoll3 == 0)
			{
				BotRoll3.GetComponent<Animator>().enabled = false;
				VarBotRoll3 = -1;
			}
			if(VarBotRoll4 == 0)
			{
				BotRoll4.GetComponent<Animator>().enabled = false;
				VarBotRoll4 = -1;
			}

			if(VarBotRoll1 == 2)
			{
				// State 2 freezes the roll on the damaged sprite and moves on to the repair
				// countdown in state 3.
				BotRoll1.GetComponent<Animator>().enabled = false;
				BotRoll1.GetComponent<SpriteRenderer>().sprite = DamagedRoll;
				VarBotRoll1 = 3;
			}
			if(VarBotRoll2 == 2)
			{
				BotRoll2.GetComponent<Animator>().enabled = false;
				BotRoll2.GetComponent<SpriteRenderer>().sprite = DamagedRoll;
				VarBotRoll2 = 3;
			}
			if(VarBotRoll3 == 2)
			{
				BotRoll3.GetComponent<Animator>().enabled = false;
				BotRoll3.GetComponent<SpriteRenderer>().sprite = DamagedRoll;
				VarBotRoll3 = 3;
			}
			if(VarBotRoll4 == 2)
			{
				BotRoll4.GetComponent<Animator>().enabled = false;
				BotRoll4.GetComponent<SpriteRenderer>().sprite = DamagedRoll;
				VarBotRoll4 = 3;
			}
			
			// Example: after the first damage, state 3 counts down 10 seconds, sets the timer to
			// 60 for next time, and returns to 1 with the animation running.
			if(VarBotRoll1 == 3)
			{
				RestoreBotRoll1 -= Time.deltaTime;
				if(RestoreBotRoll1 <= 0)
				{
					RestoreBotRoll1 = 60f;
					VarBotRoll1 = 1;
					BotRoll1.GetComponent<Animator>().enabled = true;
				}
			}
			if(VarBotRoll2 == 3)
			{
				RestoreBotRoll2 -= Time.deltaTime;
				if(RestoreBotRoll2 <= 0)
				{
					RestoreBotRoll2 = 60f;
					VarBotRoll2 = 1;
					BotRoll2.GetComponent<Animator>().enabled = true;
				}
			}
			if(VarBotRoll3 == 3)
			{
				RestoreBotRoll3 -= Time.deltaTime;
				if(RestoreBotRoll3 <= 0)
				{
					RestoreBotRoll3 = 60f;
					VarBotRoll3 = 1;
					BotRoll3.GetComponent<Animator>().enabled = true;
				}
			}
			if(VarBotRoll4 == 3)
			{
				RestoreBotRoll4 -= Time.deltaTime;
				if(RestoreBotRoll4 <= 0)
				{
			  		RestoreBotRoll4 = 60f;
					VarBotRoll4 = 1;
					BotRoll4.GetComponent<Animator>().enabled = true;
				}
			}
			
			
			//CTRF
			if (Input.touchCount > 0)
			{
				// Cleared before the movement check below, so this same began touch is already
				// handled.
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if(FirstClickProblem)
					{
						FirstClickProblem = false;
					}
				}
				// Began and Moved both steer, so a drag updates Destination every frame.
				if(Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					if(!ClickProblem && !FirstClickProblem)
					{
						// Touches are ignored while the gift-catch or emptying animation plays. A
						// walk already in progress goes on toward the old Destination.
						if(!anim.GetCurrentAnimatorStateInfo(0).IsName("ApanharPresente"))
						{
							if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Esvaziar"))
							{
								Vector3 Posicao = Input.GetTouch(0).position;
								// z -20 sets the depth used by ScreenToWorldPoint, and with it the
								// start of the ray.
								Posicao.z = -20;
								Vector3 worldPos = Camera.main.ScreenToWorldPoint(Posicao);
								// Only touches over a collider on layer 23 are accepted. The ray
								// runs 100 units along the character's forward axis.
								RaycastHit2D hit=Physics2D.Raycast(worldPos,transform.forward,100f,1 << 23);
								if(hit)
								{
									// Destination takes the unclamped touch point. The clamp below
									// moves only the marker, and the edge lock keeps the character
									// inside.
									Destination = new Vector3(worldPos.x,worldPos.y,0);
									
									// The larger of the horizontal and vertical offsets picks the
									// facing, and a tie goes to the vertical branch. Example: a
									// touch 2 left and 1 up gives LeftMov.
									if(Mathf.Abs(worldPos.x - transform.position.x) > Mathf.Abs(worldPos.y - transform.position.y))
									{
										if(worldPos.x < transform.position.x)
										{
											anim.Play("LeftMov");
											// Each weight has its own bag position and scale.
											// Weight 1 is detected by animator state and heavier
											// bags by their current scale, so repeated Moved
											// touches do not restart the animation each frame. The
											// scale test works because the scale is set from these
											// same literals.
											if(Peso == 1)
											{
												if(!Baganim.GetCurrentAnimatorStateInfo(0).IsName("SLeftMov"))
												{
													Baganim.Play("SLeftMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1.5f,-0.5f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1f,1f,1f);
												}
											}
											else if(Peso == 1.5f)
											{
												if(Baganim.gameObject.transform.localScale.x != 0.8f)
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,-0.4f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(0.8f,0.8f,1f);
												}
											}
											else if(Peso == 2)
											{
												if(Baganim.gameObject.transform.localScale.x != 1.01f)
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,-0.4f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1.01f,1.01f,1f);
												}
											}
											else if(Peso == 2.5f)
											{
												if(Baganim.gameObject.transform.localScale.x != 1.1f)
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,0f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
												}
											}
											else if(Peso == 3)
											{
												if(Baganim.gameObject.transform.localScale.x != 1.4f)
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,1f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1.4f,1.4f,1f);
												}
											}
											
											// Sideways and downward moves put the bag at world z
											// 1, while upward moves use -7.
											Baganim.gameObject.transform.position = new Vector3(Baganim.gameObject.transform.position.x,Baganim.gameObject.transform.position.y,1f);
										}
										
										else if(worldPos.x > transform.position.x)
										{
											anim.Play("RightMov");
											if(Peso == 1)
											{
												if(!Baganim.GetCurrentAnimatorStateInfo(0).IsName("SRightMov"))
												{
													Baganim.Play("SRightMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1.5f,-0.5f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1f,1f,1f);
												}
											}
											else if(Peso == 1.5f)
											{
												if(Baganim.gameObject.transform.localScale.x != 0.8f)
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,-0.4f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(0.8f,0.8f,1f);
												}
											}
											else if(Peso == 2)
											{
												if(Baganim.gameObject.transform.localScale.x != 1.01f)
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,-0.4f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1.01f,1.01f,1f);
												}
											}
											else if(Peso == 2.5f)
											{
												if(Baganim.gameObject.transform.localScale.x != 1.1f)
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,0f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
												}
											}
											else if(Peso == 3)
											{
												if(Baganim.gameObject.transform.localScale.x != 1.4f)
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,1f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1.4f,1.4f,1f);
												}
											}
											
											Baganim.gameObject.transform.position = new Vector3(Baganim.gameObject.transform.position.x,Baganim.gameObject.transform.position.y,1f);
										}
									}
									else
									{
										// Vertical branch: the big-bag cases test the animator
										// state instead of the scale, since BotBigBagMov is used
										// only here.
										if(worldPos.y < transform.position.y)
										{
											anim.Play("BotMov");
											
											if(Peso == 1)
											{
												if(!Baganim.GetCurrentAnimatorStateInfo(0).IsName("SBotMov"))
												{
													Baganim.Play("SBotMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1.5f,-0.5f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1f,1f,1f);
												}
											}
											else if(Peso == 1.5f)
											{
												if(!Baganim.GetCurrentAnimatorStateInfo(0).IsName("BotBigBagMov"))
												{
													Baganim.Play("BotBigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,-0.4f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(0.8f,0.8f,1f);
												}
											}
											else if(Peso == 2)
											{
												if(!Baganim.GetCurrentAnimatorStateInfo(0).IsName("BotBigBagMov"))
												{
													Baganim.Play("BotBigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,-0.4f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1.01f,1.01f,1f);
												}
											}
											else if(Peso == 2.5f)
											{
												if(!Baganim.GetCurrentAnimatorStateInfo(0).IsName("BotBigBagMov"))
												{
													Baganim.Play("BotBigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,0f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
												}
											}
											else if(Peso == 3)
											{
												if(!Baganim.GetCurrentAnimatorStateInfo(0).IsName("BotBigBagMov"))
												{
													Baganim.Play("BotBigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,1f,0.1f);
													Baganim.gameObject.transform.localScale = new Vector3(1.4f,1.4f,1f);
												}
											}
											
											Baganim.gameObject.transform.position = new Vector3(Baganim.gameObject.transform.position.x,Baganim.gameObject.transform.position.y,1f);
										}
										
										else if(worldPos.y > transform.position.y)
										{
											anim.Play("TopMov");
											
											if(Peso == 1)
											{
												if(!Baganim.GetCurrentAnimatorStateInfo(0).IsName("STopMov"))
												{
													Baganim.Play("STopMov");
													// Upward with the small bag uses local z 0.2 instead
													// of 0.1.
													Baganim.gameObject.transform.localPosition = new Vector3(1.5f,-0.5f,0.2f);
													Baganim.gameObject.transform.localScale = new Vector3(1f,1f,1f);
												}
											}
											else if(Peso == 1.5f)
											{
												// Upward also reapplies the settings when the bag is
												// not already in BigBagMov, as in BigBagMovStopped,
												// because that stopped state does not change the scale.
												if(Baganim.gameObject.transform.localScale.x != 0.8f || !Baganim.GetCurrentAnimatorStateInfo(0).IsName("BigBagMov"))
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,-0.4f,-0.2f);
													Baganim.gameObject.transform.localScale = new Vector3(0.8f,0.8f,1f);
													Baganim.gameObject.transform.position = new Vector3(Baganim.gameObject.transform.position.x,Baganim.gameObject.transform.position.y,-7f);
												}
											}
											else if(Peso == 2)
											{
												if(Baganim.gameObject.transform.localScale.x != 1.01f || !Baganim.GetCurrentAnimatorStateInfo(0).IsName("BigBagMov"))
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,-0.4f,-0.2f);
													Baganim.gameObject.transform.localScale = new Vector3(1.01f,1.01f,1f);
													Baganim.gameObject.transform.position = new Vector3(Baganim.gameObject.transform.position.x,Baganim.gameObject.transform.position.y,-7f);
												}
											}
											else if(Peso == 2.5f)
											{
												if(Baganim.gameObject.transform.localScale.x != 1.1f || !Baganim.GetCurrentAnimatorStateInfo(0).IsName("BigBagMov"))
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,0f,-0.2f);
													Baganim.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
													Baganim.gameObject.transform.position = new Vector3(Baganim.gameObject.transform.position.x,Baganim.gameObject.transform.position.y,-7f);
												}
											}
											else if(Peso == 3)
											{
												if(Baganim.gameObject.transform.localScale.x != 1.4f || !Baganim.GetCurrentAnimatorStateInfo(0).IsName("BigBagMov"))
												{
													Baganim.Play("BigBagMov");
													Baganim.gameObject.transform.localPosition = new Vector3(1f,1f,-0.2f);
													Baganim.gameObject.transform.localScale = new Vector3(1.4f,1.4f,1f);
													Baganim.gameObject.transform.position = new Vector3(Baganim.gameObject.transform.position.x,Baganim.gameObject.transform.position.y,-7f);
												}
											}
										}
									}
									
									// This clamp is for the marker only, and its limits are 0.1
									// wider than the edge lock.
									if(worldPos.x < -2.6f)
									{
										worldPos.x = -2.6f;
									}
									else if(worldPos.x > 2.6f)
									{
										worldPos.x = 2.6f;
									}
									if(worldPos.y < -3.3f)
									{
										worldPos.y = -3.3f;
									}
									else if(worldPos.y > 3.1f)
									{
										worldPos.y = 3.1f;
									}
									
									// Only a new touch replaces the marker. Drags move Destination
									// but leave the marker where the touch began.
									if(Input.GetTouch(0).phase == TouchPhase.Began)
									{
										if(LastPointer != null)
										{
											Destroy(LastPointer);
										}
										LastPointer = Instantiate(ClickPointer,new Vector3(worldPos.x,worldPos.y,0),Quaternion.identity);
									}
									
									PointerTimer = 0.3f;
								}
							}
						}
					}
				}
				// Ending the touch reopens input that ClickProblem was holding back.
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					ClickProblem = false;
				}
			}
			
			//Andar
			if(Destination.x != transform.position.x)
			{
				// Walking is keyed on x only. Once x matches, the frame takes the stop branch even
				// if y still differs.
				if(!InIce)
				{
					// A left-side collision blocks only targets to the left, and a target to the
					// right walks normally.
					if(StopFromLeft && Destination.x < transform.position.x)
					{
						// Blocked sideways: move only vertically toward Destination.y, and end the
						// walk there. Example: Peso 2.5 in a slow zone gives 3/2.5*0.5 = 0.6 units per second.
						transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x,Destination.y,-6),3*Time.deltaTime/Peso*SlowDown);
						if(transform.position.y == Destination.y)
						{
							Destination.x = transform.position.x;
						}
					}
					else if(StopFromRight && Destination.x > transform.position.x)
					{
						transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x,Destination.y,-6),3*Time.deltaTime/Peso*SlowDown);
						if(transform.position.y == Destination.y)
						{
							Destination.x = transform.position.x;
						}
					}
					else
					{
						// Speed is 3 units per second divided by Peso and scaled by SlowDown, so
						// Peso 3 gives 1 unit per second. The target z is -6, which pulls z to -6
						// as well.
						transform.position = Vector3.MoveTowards(transform.position, new Vector3(Destination.x,Destination.y,-6),3*Time.deltaTime/Peso*SlowDown);
					}
				}
				else
				{
					// On ice, Destination is ignored: the slide moves 3 units per second per unit
					// of direction, with no cut for weight or slow zones.
					transform.position = new Vector3(transform.position.x + InIceDirection.x*Time.deltaTime*3,transform.position.y + InIceDirection.y*Time.deltaTime*3,-6);
				}
				
				// The marker lasts at most 0.3 seconds of walking after the last accepted touch.
				if(PointerTimer <= 0)
				{
					if(LastPointer != null)
					Destroy(LastPointer);
				}
				else
				{
					PointerTimer -= Time.deltaTime;
				}
			}
			else
			{
				// Arrival: the marker is removed, and each moving animation switches to its
				// stopped counterpart, with the small-bag or big-bag stopped state for the bag.
				if(LastPointer != null)
				{
					Destroy(LastPointer);
				}
				// Only moving states are replaced, so a stopped, catching or emptying animation
				// keeps running.
				if(anim.GetCurrentAnimatorStateInfo(0).IsName("BotMov"))
				{
					anim.Play("BotStopped");
					if(Peso == 1)
					{
						Baganim.Play("SBotStopped");
					}
					else
					{
						Baganim.Play("BotBigBagMovStopped");
					}
				}
				else if(anim.GetCurrentAnimatorStateInfo(0).IsName("TopMov"))
				{
					anim.Play("TopStopped");
					if(Peso == 1)
					{
						Baganim.Play("STopStopped");
					}
					else
					{
						Baganim.Play("BigBagMovStopped");
					}
				}
				else if(anim.GetCurrentAnimatorStateInfo(0).IsName("LeftMov"))
				{
					anim.Play("LeftStopped");
					if(Peso == 1)
					{
						Baganim.Play("SLeftStopped");
					}
					else
					{
						Baganim.Play("BigBagMovStopped");
					}
				}
				else if(anim.GetCurrentAnimatorStateInfo(0).IsName("RightMov"))
				{
					anim.Play("RightStopped");
					if(Peso == 1)
					{
						Baganim.Play("SRightStopped");
					}
					else
					{
						Baganim.Play("BigBagMovStopped");
					}
				}
			}
			
			//Trava nas bordas
			
			if(transform.position.x < -2.5f)
			{
				// Edge lock: x stays in [-2.5, 2.5] and y in [-3, 3.2]... more exactly y in [-3.2,
				// 3]. Setting Destination to the clamped position ends the walk, an ice slide
				// included.
				transform.position = new Vector3(-2.5f,transform.position.y,transform.position.z);
				Destination = transform.position;
			}
			if(transform.position.x > 2.5f)
			{
				transform.position = new Vector3(2.5f,transform.position.y,transform.position.z);
				Destination = transform.position;
			}
			if(transform.position.y > 3f)
			{
				transform.position = new Vector3(transform.position.x,3f,transform.position.z);
				Destination = transform.position;
			}
			if(transform.position.y < -3.2f)
			{
				transform.position = new Vector3(transform.position.x,-3.2f,transform.position.z);
				Destination = transform.position;
			}
		}
	}
	
	/// <summary>
	/// Plays the clip for code Aux, 1 to 14, on this object's AudioSource, and only when
	/// HUDManager.SoundOn is 1. Codes 1, 2 and 11 also vibrate the device, so muting turns off
	/// vibration too. Any other code does nothing.
	/// </summary>
	void SoundJim(int Aux)
	{
		if(HUDManager.SoundOn == 1)
		{
			if(Aux == 1)
			{
				GetComponent<AudioSource>().PlayOneShot(PinguinHit);
				Handheld.Vibrate();
			}
			else if(Aux == 2)
			{
				GetComponent<AudioSource>().PlayOneShot(Dead);
				Handheld.Vibrate();
			}
			else if(Aux == 3)
			{
				GetComponent<AudioSource>().PlayOneShot(CatchGiftOne);
			}
			else if(Aux == 4)
			{
				GetComponent<AudioSource>().PlayOneShot(CatchNormal);
			}
			else if(Aux == 5)
			{
				GetComponent<AudioSource>().PlayOneShot(CatchLastFull);
			}
			else if(Aux == 6)
			{
				GetComponent<AudioSource>().PlayOneShot(CatchFullBag);
			}
			else if(Aux == 7)
			{
				GetComponent<AudioSource>().PlayOneShot(GiftOne);
			}
			else if(Aux == 8)
			{
				GetComponent<AudioSource>().PlayOneShot(GiftsNormal);
			}
			else if(Aux == 9)
			{
				GetComponent<AudioSource>().PlayOneShot(GiftsFull);
			}
			else if(Aux == 10)
			{
				GetComponent<AudioSource>().PlayOneShot(EscorregaGelo);
			}
			else if(Aux == 11)
			{
				GetComponent<AudioSource>().PlayOneShot(RisoMalefico);
				Handheld.Vibrate();
			}
			else if(Aux == 12)
			{
				GetComponent<AudioSource>().PlayOneShot(CageSound);
			}
			else if(Aux == 13)
			{
				GetComponent<AudioSource>().PlayOneShot(Gelo);
			}
			else if(Aux == 14)
			{
				GetComponent<AudioSource>().PlayOneShot(JogaBomba);
			}
		}
	}
	
	/// <summary>
	/// Handles trigger contacts by layer. Once GameOver is set, all of them are ignored. The layer
	/// checks are separate ifs, and a layer not listed does nothing.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		if(!GameEngine.GameOver)
		{
			//Rolo Lento
			if(col.gameObject.layer == 25)
			{
				SlowDown = 0.5f;
			}

			//Bomba
			if(col.gameObject.layer == 26)
			{
				// The bomb is marked through its BombTimer and silenced, and its collider is
				// turned off so it cannot trigger again.
				col.GetComponent<BombTimer>().FuiCuspido = true;
				col.GetComponent<AudioSource>().Stop();
				col.GetComponent<BoxCollider2D>().enabled = false;
				SoundJim(14);
				// The bomb's exact x tells which of the four rolls it sits on: -2.1, -0.7, 0.7 or
				// 2.1. That roll's GameEngine flag is cleared and its animation restarted, unless
				// the roll is in state 2.
				if(col.transform.position.x == -2.1f && VarBotRoll1 != 2)
				{
					GameEngine.ObjectInRoll1 = false;
					BotRoll1.GetComponent<Animator>().enabled = true;
				}
				else if(col.transform.position.x == -0.7f && VarBotRoll2 != 2)
				{
					GameEngine.ObjectInRoll2 = false;
					BotRoll2.GetComponent<Animator>().enabled = true;
				}
				else if(col.transform.position.x == 0.7f && VarBotRoll3 != 2)
				{
					GameEngine.ObjectInRoll3 = false;
					BotRoll3.GetComponent<Animator>().enabled = true;
				}
				else if(col.transform.position.x == 2.1f && VarBotRoll4 != 2)
				{
					GameEngine.ObjectInRoll4 = false;
					BotRoll4.GetComponent<Animator>().enabled = true;
				}
			}

			//Gelo
			if(col.gameObject.layer == 27 && !InIce)
			{
				// Only the first ice contact sets the direction; further ice contacts during a
				// slide are ignored.
				InIce = true;
				SoundJim(10);
				// The slide direction comes from the current walk: the larger offset becomes plus
				// or minus 1, and the other is divided by the same amount. Example: Destination 4
				// right and 2 down gives (1, -0.5).
				float DeltaX = Destination.x - transform.position.x;
				float DeltaY = Destination.y - transform.position.y;
				float AuxX = 0;
				float AuxY = 0;
				if(Mathf.Abs(DeltaX) > Mathf.Abs(DeltaY))
				{
					AuxX = 1f*Mathf.Sign(DeltaX);
					AuxY = DeltaY/Mathf.Abs(DeltaX);
				}
				else
				{
					// Standing still (both deltas zero) gives no direction to divide by: the
					// slide goes straight up.
					AuxX = DeltaY == 0 ? 0 : DeltaX/Mathf.Abs(DeltaY);
					AuxY = 1f*Mathf.Sign(DeltaY);
				}
				// The z of -6 has no effect, since the slide reads only x and y.
				InIceDirection = new Vector3(AuxX,AuxY,-6);
			}

			//Presente
			if(col.gameObject.layer == 16)
			{
				// A full bag (Peso 3) rejects the gift: only sound 6 plays, and the gift object
				// stays.
				if(Peso < 3f)
				{
					// Gives 1..10, so a trap is armed on about 1 in 10 gifts, and only when no
					// other trap is pending. The roll of 1..4 picks the cage, the slow pool, the
					// bomb or the ice.
					int RandomChance = Random.Range(1,11);
					if(RandomChance == 10)
					{
						if(!TheCageActivated && !IceStrikeActivated && !SlowPoolActivated && !BombActivated)
						{
							int RandomPower = Random.Range(1,5);
							if(RandomPower == 1)
							{
								TheCageActivated = true;
							}
							else if (RandomPower == 2)
							{
								SlowPoolActivated = true;
							}
							else if (RandomPower == 3)
							{
								BombActivated = true;
							}
							else if (RandomPower == 4)
							{
								IceStrikeActivated = true;
							}
						}
					}
					// The first caught gift moves the tutorial from step 0 to 1.
					if(GameEngine.Tutorial == 0)
                    {
                        GameEngine.Tutorial = 1;
                    }
					anim.Play("ApanharPresente");
					// Before Peso grows, the bag takes the position and scale that the movement
					// code uses for the next weight up. Example: Peso 1 gets scale 0.8, the size
					// used for 1.5.
					if(Peso == 1f)
					{
						Baganim.gameObject.transform.localPosition = new Vector3(1f,-0.4f,0.1f);
						Baganim.gameObject.transform.localScale = new Vector3(0.8f,0.8f,1f);
					}
					else if (Peso == 1.5f)
					{
						Baganim.gameObject.transform.localPosition = new Vector3(1f,-0.4f,0.1f);
						Baganim.gameObject.transform.localScale = new Vector3(1.01f,1.01f,1f);
					}
					else if (Peso == 2f)
					{
						Baganim.gameObject.transform.localPosition = new Vector3(1f,0f,0.1f);
						Baganim.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1f);
					}
					else if (Peso == 2.5f)
					{
						Baganim.gameObject.transform.localPosition = new Vector3(1f,1f,0.1f);
						Baganim.gameObject.transform.localScale = new Vector3(1.4f,1.4f,1f);
					}					
					Baganim.Play("Vanished2");
					
					// The sound depends on the weight before the increment: the first gift plays
					// code 3, the gift that fills the bag (2.5 to 3) plays code 5, and the others
					// play code 4.
					if(Peso == 1)
					{
						SoundJim(3);
					}
					else if(Peso == 2.5)
					{
						SoundJim(5);
					}
					else
					{
						SoundJim(4);
					}
					
					//GAMBIARRA CUSPIDA
					if(col.transform.position.x == -2.1f && VarBotRoll1 != 2)
					{
						// Lane release as for bombs, keyed on the gift's exact x.
						GameEngine.ObjectInRoll1 = false;
						BotRoll1.GetComponent<Animator>().enabled = true;
					}
					else if(col.transform.position.x == -0.7f && VarBotRoll2 != 2)
					{
						GameEngine.ObjectInRoll2 = false;
						BotRoll2.GetComponent<Animator>().enabled = true;
					}
					else if(col.transform.position.x == 0.7f && VarBotRoll3 != 2)
					{
						GameEngine.ObjectInRoll3 = false;
						BotRoll3.GetComponent<Animator>().enabled = true;
					}
					else if(col.transform.position.x == 2.1f && VarBotRoll4 != 2)
					{
						GameEngine.ObjectInRoll4 = false;
						BotRoll4.GetComponent<Animator>().enabled = true;
					}
					
					Destroy(col.gameObject);
					// Peso goes up in steps of 0.5 from 1 to 3. Reaching 3 shows FULL and makes
					// the next gift bounce off.
					Peso += 0.5f;
					if(Peso == 3f)
					{
						FULL.SetActive(true);
					}
				}
				else
				{
					SoundJim(6);
				}
			}
			
			//Deposito
			if(col.gameObject.layer == 17 && Peso > 1)
			{
				// Reached only with at least one gift, because the check needs Peso above 1.
				// Tutorial step 1.5 advances to 2 here.
				if(GameEngine.Tutorial == 1.5)
				{
					GameEngine.Tutorial = 2;
				}
				FULL.SetActive(false);
				anim.Play("Esvaziar");
				Baganim.Play("Vanished");
				Baganim.gameObject.transform.localPosition = new Vector3(1.5f,-0.5f,0.2f);
				Baganim.gameObject.transform.localScale = new Vector3(1f,1f,1f);
				
				if(Peso == 1.5f)
				{
					SoundJim(7);
				}
				else if(Peso == 3f)
				{
					SoundJim(9);
				}
				else
				{
					SoundJim(8);
				}
				
				// Points equal the number of gifts carried: Peso 2.5 gives (2.5 - 1) / 0.5 = 3.
				// Peso moves only in half steps, so the division is exact before the cast.
				int EarnedPoints = (int)((Peso-1f)/0.5f);
				PointsInGame += EarnedPoints;
				PointsHUD.text = ""+PointsInGame;
				
				// The lifetime total is saved under TotalBiscoitos at every deposit, not only at
				// the end of the run.
				HUDManager.TotalBiscoitos += EarnedPoints;
				PlayerPrefs.SetInt("TotalBiscoitos",HUDManager.TotalBiscoitos);
				
				// The empty bag returns to weight 1, which restores full walking speed.
				Peso = 1;

				col.GetComponent<Treno>().DoTheAnim = true;
			}

			//Minério
			if(col.gameObject.layer == 18)
			{
				// Layer 18 ends the run: the bag is hidden, the death animation plays, and
				// GameOver stops LateUpdate and further triggers. The death count is saved at
				// once.
				SoundJim(2);
				Baganim.gameObject.SetActive(false);
				anim.Play("Morrer");
				GameEngine.GameOver = true;
				NumberOfDeaths++;
				PlayerPrefs.SetInt("NDeaths",NumberOfDeaths);
			}
		}
	}

	/// <summary>
	/// Not gated by GameOver, so leaving a slow zone or ice still resets speed and slide state
	/// after death.
	/// </summary>
	void OnTriggerExit2D(Collider2D col)
	{
		if(col.gameObject.layer == 25)
		{
			SlowDown = 1f;
		}
		if(col.gameObject.layer == 27)
		{
			// Leaving ice stops the character where it is, because Destination now equals its
			// position.
			Destination = transform.position;
			InIce = false;
		}
	}

	/// <summary>
	/// Spawns the game-over screen at z -8 and shows TheBack. From the fifth stored death on, every
	/// call also asks Video for an ad, and nothing here lowers the count.
	/// </summary>
	public void ShowGameOver()
	{
		Instantiate(TheGameOver,new Vector3(0,0,-8),Quaternion.identity);
		TheBack.SetActive(true);

		//Chance de Mostrar o AdMob
		if(NumberOfDeaths >= 5)
		{
			Video.ShowAdMob();
		}
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		// An obstacle at or to the right of the character blocks rightward targets, and one to the
		// left blocks leftward targets. Either way the current walk stops.
		if(transform.position.x <= col.transform.position.x)
		{
			StopFromRight = true;
		}
		else if(transform.position.x > col.transform.position.x)
		{
			StopFromLeft = true;
		}
		Destination = transform.position;
		
	}

	void OnCollisionExit2D(Collision2D col)
	{
		// Both flags clear on leaving any collider, even if another one is still touching.
		StopFromRight = false;
		StopFromLeft = false;
	}
}
