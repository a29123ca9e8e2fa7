/*
 * At start, tints this object's material with the shared GameRulesScript.groundColor at full alpha
 * and puts its renderer on the Ground sorting layer.
 */
using System;
using UnityEngine;

[Serializable]
public class BigGroundColorScript : MonoBehaviour
{
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		transform.GetComponent<Renderer>().material.color = new Vector4(GameRulesScript.groundColor.x, GameRulesScript.groundColor.y, GameRulesScript.groundColor.z, 1);
		transform.GetComponent<Renderer>().sortingLayerName = "Ground";
	}

	public virtual void Update()
	{
	}
}
