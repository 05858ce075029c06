using UnityEngine;

/// <summary>
/// The component that holds the escalator graph on its object, as uScript generates it beside a
/// graph: the graph gets this object through SetParent and runs on this component's life cycle.
/// </summary>
public class escalator_Component : MonoBehaviour
{
	public escalator ExposedVariables = new escalator();

	void Awake()
	{
		ExposedVariables.Awake();
		ExposedVariables.SetParent(gameObject);
	}

	void Start() { ExposedVariables.Start(); }

	void OnEnable() { ExposedVariables.OnEnable(); }

	void OnDisable() { ExposedVariables.OnDisable(); }

	void Update() { ExposedVariables.Update(); }

	void OnDestroy() { ExposedVariables.OnDestroy(); }
}
