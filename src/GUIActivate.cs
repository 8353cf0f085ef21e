/*
 * Flips targetThing and all its children between active and inactive; xMouseDown just calls that
 * toggle.
 */
using UnityEngine;

[System.Serializable]
public class GUIActivate : MonoBehaviour
{
    public GameObject targetThing;
    public virtual void toggleActivation() => targetThing.SetActiveRecursively(!targetThing.active);
    public virtual void xMouseDown() => toggleActivation();
}
