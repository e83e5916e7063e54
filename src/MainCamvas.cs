/*
 * Keeps a set of UI panels in gbs and switches each one on or off together with the objects under
 * it. The static showPanel goes through the instance that Start stores, so it works only after
 * Start has run.
 */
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
    public UnityScript.Lang.Array panelComponents = null;
    public int gcount = 0;
    [System.NonSerialized]
    public static int horseID = 0;

    /// <summary>
    /// Records each panel's components in panelComponents by index and hides every panel.
    /// setPanelActive later relies on panelComponents[index] matching gbs[index].
    /// </summary>
    public virtual void  Start()
	{
		MainCamvas.instance = this;
		this.panelComponents = new UnityScript.Lang.Array();
		this.count = gbs.Length;
		for (int i = 0; i < this.count; i++)
		{
			this.addPanel(i, false);
		}
	}

    public static void showPanel(int index, bool flag)
	{
		Debug.Log("showPanel");
		if (flag)
		{
			// Showing a panel also records its index in the static horseID. MainCamvas1 reads that
			// value in its own Start to decide which of its panels stay visible.
			horseID = index;
		}
		MainCamvas.instance.setPanelActive(index, flag);
	}

    public virtual void setPanelActive(int index, bool flag)
	{
		Debug.Log(("-----" + panelComponents.length + "-----"));
		Component[] components = (Component[]) this.panelComponents[index];
		this.gcount = components.Length;
		this.gbs[index].active = flag;
		for (int jj = 0; jj < this.gcount; jj++)
		{
			components[jj].active = flag;
		}
	}
	
    public virtual void addPanel(int index, bool flag)
	{
		Component[] components = null;
		this.gbs[index].active = flag;
		components = this.gbs[index].GetComponentsInChildren(typeof(Component));
		this.panelComponents.Push(components);
		this.gcount = components.Length;
		Debug.Log(("-----" + this.gcount + "-----" + flag));
		if (this.gcount <= 0)
		{
			return;
		}
		for (int jj = 0; jj < this.gcount; jj++)
		{
			// Each component's own object is switched, so the panel root and all its descendants
			// take the flag.
			components[jj].gameObject.active = flag;
		}
	}
}
