using UnityEngine;

public class Move_Robot : MonoBehaviour {
	
	public CharacterController controller;
	public GameObject lamp;
	public Animation anim;
	
	private GameObject player;
	private GameObject gameController;

	private Vector3 moveDir;

	private Vector3 lastPosition;
	private Vector3 escapeDir;
	private bool hunt;

	static int blinkPeriod = 8; // nombre de cycles (période) pour un clignotement
	int blinkCounter; // durée de la période

	static float speed = 4.0f; // vitesse en unit/s
		
	void Start() {		
		gameController = GameObject.Find ("Controller_Game");

		player = GameObject.Find("Controller_Player");

		anim.CrossFade("awake");

		blinkCounter = 0;

		moveDir = Vector3.zero;

		lastPosition = Vector3.zero;
		escapeDir = Vector3.zero;
		hunt = false;
	}

	/// <summary>
	/// Rounds a world position to a grid cell (x, z), matching the one-unit cells that Play_Game
	/// places.
	/// </summary>
	Vector2 Coord2D(Vector3 v3D)
	{
		return new Vector2(Mathf.Round(v3D.x),Mathf.Round(v3D.z));
	}

	bool Obstacle(int i, int j)
	{
		return gameController.GetComponent<Play_Game>().Obstacle(i,j);
	}

	/// <summary>
	/// Sees the player only on the same grid row or column. The loop stops before the larger
	/// coordinate, so that end cell is never tested. In the same cell, the second test decides.
	/// </summary>
	bool Viewable(Vector2 playerCoord, Vector2 robotCoord)
	{
		bool viewable = false;

		if(playerCoord.x == robotCoord.x)
		{
			viewable = true;

			int x = (int) robotCoord.x;
			int yMin = (int) Mathf.Min(playerCoord.y,robotCoord.y);
			int yMax = (int) Mathf.Max(playerCoord.y,robotCoord.y);
			for(int y=yMin ; y<yMax ; y++)
			{
				if(Obstacle(x,y))
				{
					viewable = false;
				}
			}
		}

		if(playerCoord.y == robotCoord.y)
		{
			viewable = true;

			int xMin = (int) Mathf.Min(playerCoord.x,robotCoord.x);
			int xMax = (int) Mathf.Max(playerCoord.x,robotCoord.x);
			int y = (int) robotCoord.y;
			for(int x=xMin ; x<xMax ; x++)
			{
				if(Obstacle(x,y))
				{
					viewable = false;
				}
			}
		}

		return viewable;
	}

	/// <summary>
	/// Touching the player kills it and returns the robot to idle.
	/// </summary>
	void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject == player) 
		{
			moveDir = Vector3.zero;
			escapeDir = Vector3.zero;
		
			player.GetComponent<Move_Ouvrier>().Kill();
		
			hunt = false;
			anim.CrossFade("awake");
		}
	}

	void Update() 
	{ 
		// attention bug si le robot voit le joueur dans son axe après qu'il ait perdu de vue le joueur (car même position)

		Vector2 playerCoord = Coord2D(player.transform.position);
		Vector2 robotCoord = Coord2D(controller.transform.position);
		
		//verifie si il peut voir
		if (Viewable(playerCoord,robotCoord))
		{
			hunt = true;
			// The target is the centre of the player's cell, at the player's height.
			lastPosition= new Vector3(playerCoord.x, player.transform.position.y , playerCoord.y);
			escapeDir = Vector3.zero;
		}
	
		//Si il voit toujours le personnage et n'est pas de mort vivant il chasse
		if ( hunt && player.GetComponent<Move_Ouvrier>().isAlive() )
		{
			anim.CrossFade("forward");
			
			// la direction à prendre pour aller à la derniere pos du personnage
			moveDir = lastPosition - controller.transform.position ;
		
			// Within about 0.32 units (sqrt 0.1) of the last sighting, the chase ends.
			if(moveDir.sqrMagnitude < 0.1)
			{
				hunt = false;
				escapeDir = Vector3.zero;
			}
			else
			{
				moveDir.Normalize();
			}
			
			// set the escape direction to the leaving player
			if(escapeDir == Vector3.zero)
			{
				// Recomputed every frame the player is seen, then frozen once sight is lost; kept
				// only on the larger of the x and z axes.
				escapeDir = player.transform.position - lastPosition;
				
				if(Mathf.Abs(escapeDir.x)<Mathf.Abs(escapeDir.z))
				{
					escapeDir.x = 0;
				}
				else
				{
					escapeDir.z = 0;
				}
				
				escapeDir.Normalize();
			}
		}
		else
		{
			if(moveDir == Vector3.zero){
				anim.CrossFade("awake");
			}
			else
			{
				anim.CrossFade("forward");

				// No longer hunting but still moving, the robot follows the escape direction until
				// it is blocked.
				moveDir = escapeDir;
			}
		}
	
		// collision detection
		Vector2 posNext = robotCoord + Coord2D(moveDir);
	
		// Each axis of the unit direction rounds to -1, 0 or 1, giving the next cell.
		int i = (int)posNext.x;
		int j = (int)posNext.y;
		// A wall ahead cancels the chase and stops the robot until it sees the player again.
		if( Obstacle(i,j) )
		{
				hunt = false;
				moveDir = Vector3.zero;
				escapeDir = Vector3.zero;
				anim.CrossFade("awake");
		}
		
		controller.Move(moveDir * speed * Time.deltaTime);


		
		// Gere clignotement du la lamp du robot
		blinkCounter ++; 
		// With a period of 8, the cycle is 9 frames: counts 1 to 3 are blue while hunting, 4 to 8
		// are red, and the reset frame keeps the current colour.
		if (blinkCounter < 0 || blinkCounter > blinkPeriod)
		{
			blinkCounter = 0;
		}
		else if (blinkCounter < blinkPeriod/2 && hunt)
		{
			lamp.light.color = Color.blue;
		}
		else
		{
			lamp.light.color = Color.red;
		}			

	}


}
