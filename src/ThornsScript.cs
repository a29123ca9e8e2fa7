using UnityEngine;

[System.Serializable]
public class ThornsScript : MonoBehaviour
{
	Transform dragon;

	void Awake()
	{
		transform.GetComponent<Renderer>().enabled = false;
		transform.GetComponent<Collider2D>().enabled = false;
	}

	void Start() { dragon = GameObject.Find("Dragon").transform; }

	void Update()
	{
		// If Dragon is near them ==> activate them.
		if (Vector2.Distance(transform.position, dragon.position) < 4.5f)
		{
			transform.GetComponent<Renderer>().enabled = true;
			transform.GetComponent<Collider2D>().enabled = true;
		}

		// Reset the level stats after a level Restart Game.
		if (!GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded)
		{
			transform.GetComponent<Renderer>().enabled = false;
			transform.GetComponent<Collider2D>().enabled = false;
		}
	}
}
