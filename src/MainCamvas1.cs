/*
 * Works like MainCamvas on a second set of panels. Start first shows every panel and then hides
 * the ones that don't match MainCamvas.horseID, which MainCamvas.showPanel set earlier.
 */
using UnityEngine;

[System.Serializable]
public class MainCamvas1
	:
	MonoBehaviour
{
    public GameObject[] gbs = null;
    public int count = 0;
    [System.NonSerialized]
    public static MainCamvas1 instance = null;
    public UnityScript.Lang.Array panelComponents = null;
    public int gcount = 0;

    public virtual void  Start()
	{
		MainCamvas1.instance = this;
		this.panelComponents = new UnityScript.Lang.Array();
		this.count = gbs.Length;
		// Every panel is recorded first, in gbs order, so that panelComponents[index] in
		// setPanelActive is that panel's components whichever panels are hidden below.
		for (int k = 0; k < this.count; k++)
		{
			this.addPanel(k, true);
		}
		// Which panels stay visible depends on horseID: up to 2 keeps panels 0 and 1, and exactly
		// 3 keeps 0 and 2. For 4 or more only panel horseID - 1 stays, so horseID 5 leaves panel 4
		// alone on screen. Every hiding call also appends another entry to panelComponents after
		// the first count.
		if (MainCamvas.horseID > 2)
		{
			if (MainCamvas.horseID == 3)
			{
				this.addPanel(1, false);
				for (int i = 3; i < this.count; i++)
				{
					this.addPanel(i, false);
				}
			}
			else
			{
				for (int i1 = 0; i1 < this.count; i1++)
				{
					if (i1 != MainCamvas.horseID - 1)
					{
						this.addPanel(i1, false);
					}
				}
			}
		}
		else
		{
			for (int i2 = 2; i2 < this.count; i2++)
			{
				this.addPanel(i2, false);
			}
		}
		Debug.Log(("ID:" + MainCamvas.horseID));
	}

    public static void showPanel(int index, bool flag)
	{
		MainCamvas1.instance.setPanelActive(index, flag);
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
			components[jj].gameObject.active = flag;
		}
	}
}
