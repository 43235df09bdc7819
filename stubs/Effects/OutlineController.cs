// Stand-in of the OutlineController outline effect: keeps which renderer is outlined.
using System;
using UnityEngine;

public class OutlineController : MonoBehaviour
{
	[Serializable]
	public class Outliner
	{
		public Renderer renderer;
	}

	public Outliner[] outliners = { new Outliner() };
	public Renderer outlined;

	public void ToOutline()
	{
		outlined = outliners[0].renderer;
	}

	public void OutlineOff()
	{
		outlined = null;
	}
}
