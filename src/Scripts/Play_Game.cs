using UnityEngine;

public class Play_Game : MonoBehaviour {

	public TextAsset levelDesign; // le fichier texte du niveau
	string map = "";
	static int size = 40;

	void Start() {

		map = levelDesign.text;
		
		// array which contain a carte of characters for all level
		map = map.Replace("|", "");
		// Only CRLF breaks are stripped. Other line endings stay in the string and shift every
		// cell. At least 40x40 characters must remain, or Substring throws.
		map = map.Replace("\r\n", "");


		// boucle pour lire la map et instancier les prefabs
		for (int i = 0; i < size; i++)
		{
			for (int j = 0; j < size; j++)
			{
				// File row j maps to z = size-1-j, so the first line of the file is the highest-z
				// edge.
				string mapChar = map.Substring(i + size * j,1);
				string mapCharUp = mapChar.ToUpper();
				// mur + pilier
				if("ABCDEFGH".IndexOf(mapCharUp) >=0)
				{
					GameObject g;
					g = GameObject.Find("Objet"+mapCharUp);
					// An uppercase letter places the object unrotated; a lowercase letter turns it
					// 90 degrees.
					if(mapChar.Equals(mapCharUp))
						Instantiate(g, new Vector3(i, g.transform.position.y, size-1-j), Quaternion.identity);
					else
						Instantiate(g, new Vector3(i, g.transform.position.y, size-1-j), Quaternion.Euler(new Vector3(0, 90, 0)));
				}
				// robot
				if("013456789".IndexOf(mapChar) >=0)
				{
					GameObject g;
					g = GameObject.Find("Controller_Robot0"+mapChar);
					Instantiate(g, new Vector3(i, g.transform.position.y, size-1-j), Quaternion.identity);

				}
				// player
				if(mapChar.Equals("#"))
				{
					GameObject g;
					g = GameObject.Find("Controller_Player");
					// Player and exit are moved, not cloned, so the last marker in the file wins.
					g.transform.position = new Vector3(i, g.transform.position.y,size-1-j);
				}
				// salle des machine 
				if(mapChar.Equals("@"))
				{
					GameObject g;
					g = GameObject.Find("Exit");
					g.transform.position = new Vector3(i, g.transform.position.y,size-1-j);
				}
			}
		}

	}
	
	void Update() {

	}

	/// <summary>
	/// (i, j) are world x and z. Anything outside the grid blocks, and so does any letter,
	/// including letters that place no object.
	/// </summary>
	public bool Obstacle(int i, int j)
	{
		bool isObstacle = false;

		//verifie si dans la map
		if (i<0 || size<=i || j<0 || size<=j)
		{
			isObstacle = true;
		}
		else
		{		
			string mapChar = map.Substring(i + size * (size-1-j),1).ToUpper();

			if("ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(mapChar) >=0)
			{
				isObstacle = true;
			}
		}

		return isObstacle;
	}

}
