using System;
using UnityEngine;

Host.scenes["World1Level1"] = World1Level1.Build;
GameRulesScript.selectedLevelName = "World1Level1";
Host.LoadLevel("World1Level1");
Input.mousePosition = new Vector3(640, 360, 0);
for (int frame = 0; frame < 60 * 12 && Application.loadedLevelName == "World1Level1"; frame++)
{
	Input.SetMouseButton(0, frame == 30);
	Host.Frame();
	if (frame % 30 == 0)
	{
		Transform dragon = GameObject.Find("Dragon").transform;
		Rigidbody2D body = dragon.GetComponent<Rigidbody2D>();
		Console.WriteLine($"{Time.time,5:F2}s pos {dragon.position} z {dragon.rotation.eulerAngles.z,6:F1} v {body.velocity} g {body.gravityScale:F2}");
	}
}
