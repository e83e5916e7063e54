using UnityEngine;
using System;
using UnityScript.Lang;


[Serializable]
public class newHorseprops : MonoBehaviour
{
    public AudioSource myAudio;
    public AudioSource getAudio;

    public float rd;
    public int hid;
    public int i;
    public float dx;
    public float dy;

    public virtual void FixedUpdate()
    {

        // The sixth character of the object name must be a digit. hid is that digit minus one.
        hid = UnityBuiltins.parseInt(transform.name.Substring(5, 1)) - 1;

        for (i = 0; i < GamePDL.obj.Length; i++)
        {
            if (GamePDL.obj[i] == null)
                continue;
            dx = Math.Abs(transform.position.z - GamePDL.obj[i].transform.position.z);
            dy = Math.Abs(transform.position.x - GamePDL.obj[i].transform.position.x);
            // Only pickups within 1 unit on both x and z count.
            if (dx > 1 || dy > 1)
                continue;
            print("11111");
            Destroy(GamePDL.obj[i]);
            // Destroy takes effect at the frame's end, so the slot is cleared for the fixed steps
            // still to come in this frame.
            GamePDL.obj[i] = null;
            // Only horse 0 earns 100 coins and plays the sound.
            if (hid == 0) Game.myMoney += 100;
            if (hid == 0)
            {
                getAudio.Play();
                getAudio.playOnAwake = true;
            }
        }

    }
}
