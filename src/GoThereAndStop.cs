using UnityEngine;

/// <summary>
/// Slides this object (the dealer's buck, the spotlight) to a target's position over a few
/// frames and leaves it there; it does not follow the target afterwards.
/// </summary>
[System.Serializable]
public class GoThereAndStop : MonoBehaviour
{
	public GameObject target;
	public Vector3 startPosition;
	public float steps = 10;
	public float moving = 10;

	public virtual void setTarget(GameObject newTarget)
	{
		target = newTarget;
		startPosition = transform.position;
		moving = 0;
	}

	public virtual void Update()
	{
		if (target && moving < steps)
		{
			moving++;
			transform.position = Vector3.Lerp(startPosition, target.transform.position, moving / steps);
		}
	}
}
