/*
 * During STATE_RACE, moves objects whose name has 1, 2 or 3 at index 5 forward at 0.16, 0.18 or
 * 0.2 times DrawHelper.speed per frame. It sends the object back to z = 10 once it passes 38, so
 * these objects cycle over the same stretch.
 */
using UnityEngine;

[System.Serializable]
public class MainSHorse
:
MonoBehaviour
{
    public virtual void Update()
	{
		int state = Game.curState;
		if (state == Game.STATE_GAMBLE)
		{
			return;
		}
		if (state == Game.STATE_GAMBLE_RACE)
		{
			return;
		}
		if (state == Game.STATE_RACE)
		{
			int i = UnityScript.Lang.UnityBuiltins.parseInt(gameObject.transform.name.Substring(5, 1)) - 1;
			if (i == 0)
			{
				Vector3 v = gameObject.transform.position;
                v.z += 0.16f * DrawHelper.speed;
                gameObject.transform.position = v;
			}
			if (i == 1)
			{
				Vector3 v = gameObject.transform.position;
                v.z += 0.18f * DrawHelper.speed;
                gameObject.transform.position = v;
			}
			if (i == 2)
			{
				Vector3 v = gameObject.transform.position;
                v.z += 0.2f * DrawHelper.speed;
                gameObject.transform.position = v;
			}
			if (gameObject.transform.position.z > 38)
			{
				Vector3 v = gameObject.transform.position;
                v.z = 10;
                gameObject.transform.position = v;
			}
		}
	}
}
