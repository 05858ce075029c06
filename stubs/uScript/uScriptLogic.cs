// Stand-in for the uScript runtime base: a graph or node object that is given the GameObject it runs for, plus the attributes graphs carry.
using System;
using UnityEngine;

public abstract class uScriptLogic
{
	GameObject parentObject;

	public virtual void SetParent(GameObject g) { parentObject = g; }
}

/// <summary>A graph's OnGUI listener; the engine stand-in draws no GUI, so the graph only holds a reference to it.</summary>
public class uScript_GUI : MonoBehaviour
{
}

[AttributeUsage(AttributeTargets.All)]
public class FriendlyName : Attribute
{
	public FriendlyName(string name, string description = "") { }
}

[AttributeUsage(AttributeTargets.All)]
public class NodePath : Attribute
{
	public NodePath(string path) { }
}
