/*
 * Drives the player from the arrow keys and Space while alive. After Kill clears the flag, each
 * frame lays the body on its side at a fixed height and counts frames to switch animations. The
 * camera script reads isAlive to choose its view.
 */
using UnityEngine;

public class Move_Ouvrier : MonoBehaviour {

	public CharacterController controller;
	public Animation anim;

	private Vector3 moveDir;
	private float speed; // vitesse actuelle
	static float walkSpeed = 1.8f; // vitesse du personnage lorsqu'il marche

	private bool alive;



	private int death;

	void Start() 
	{
		anim.CrossFade("idle");

		alive = true;
		moveDir = Vector3.zero;

		death = 1;
	}

	void Update() 
	{

		if (alive)
		{
			if (Input.anyKey) 
			{
				if (Input.GetKey(KeyCode.DownArrow))
				{
					anim.CrossFade("idle");
					speed = 0;
				}	
				if (Input.GetKey(KeyCode.UpArrow)) 
				{
					anim.CrossFade("walk");
					speed = walkSpeed;
				}	
				if (Input.GetKey(KeyCode.LeftArrow))
				{
					controller.transform.Rotate(new Vector3(0, -5, 0));
				}
				if (Input.GetKey(KeyCode.RightArrow))
				{
					controller.transform.Rotate(new Vector3(0, 5, 0));
				}
				if (Input.GetKey(KeyCode.Space)) 
				{
					anim.CrossFade("run");
					speed = 3*walkSpeed;
				}

			}

			// speed keeps its last value when no key is held, so the character keeps moving until
			// Down is pressed.
			moveDir = controller.transform.forward * speed;
			// moveDir already includes walkSpeed, so walking gives 1.8*1.8 = 3.24 units per second
			// and running 9.72.
			controller.Move(moveDir * walkSpeed * Time.deltaTime);
			
		} else 
		{	
			
			Vector3 pos = controller.transform.position;
			pos.y = -1.25f;
			controller.transform.position = pos;
			
			controller.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));

			death--;
			anim.CrossFade("idle");
			// death starts at 1 and drops by one each frame, so jump_pose follows idle on frames 2
			// to 11 after death.
			if(-10 <= death && death < 0)
			{
				anim.CrossFade("jump_pose");
			}
		}


	}

	public void Kill(){
		alive = false;
	}

	public bool isAlive(){
		return alive;
	}
}
