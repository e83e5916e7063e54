using UnityEngine;

[System.Serializable]
public class MainCamvas
	:
	MonoBehaviour
{
    public GameObject[] gbs = null;
    public int count = 0;
    [System.NonSerialized]
    public static MainCamvas instance = null;
    public UnityScript.Lang.Array aa = null;
    public int gcount = 0;
    [System.NonSerialized]
    public static int horseID = 0;

    /// <summary>
    /// Records each panel's components in aa by index and hides every panel. OO later relies on
    /// aa[index] matching gbs[index].
    /// </summary>
    public virtual void  Start()
	{
		MainCamvas.instance = this;
		this.aa = new UnityScript.Lang.Array();
		this.count = gbs.Length;
		for (int i = 0; i < this.count; i++)
		{
			this.SS(i, false);
		}
	}

    /// <summary>
    /// Only a show request changes the remembered horseID. MainCamvas1 reads that ID when it
    /// starts.
    /// </summary>
    public static void SSS(int index, bool flag)
	{
		Debug.Log("SSS");
		if ((flag))
		{
			horseID = index;
		}
		MainCamvas.instance.OO(index, flag);
	}

    public virtual void OO(int index, bool flag)
	{
		Debug.Log(("-----" + aa.length + "-----"));
		Component[] components = null;
		object uuuuuu = this.aa[index];
		if (!((uuuuuu is Component[])))
		{
			uuuuuu = Boo.Lang.Runtime.RuntimeServices.Coerce(uuuuuu, typeof(Component[]));
		}
		components = (Component[]) uuuuuu;
		this.gcount = components.Length;
		((GameObject) this.gbs[index]).active = flag;
		for (int jj = 0; jj < this.gcount; jj++)
		{
			((Component) components[jj]).active = flag;
		}
	}
	
    public virtual void SS(int index, bool flag)
	{
		Component[] components = null;
		((GameObject) this.gbs[index]).active = flag;
		// The list is captured before any child is deactivated, so it still contains the children
		// that are about to be hidden.
		components = ((GameObject) this.gbs[index]).GetComponentsInChildren(typeof(Component));
		this.aa.Push(components);
		this.gcount = components.Length;
		Debug.Log(("-----" + this.gcount + "-----" + flag));
		if ((this.gcount <= 0))
		{
			return;
		}
		for (int jj = 0; jj < this.gcount; jj++)
		{
			((Component) components[jj]).gameObject.active = flag;
		}
	}
}
