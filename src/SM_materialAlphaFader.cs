/*
 * Each frame lowers the alpha of the material's _TintColor while keeping its RGB at white.
 */
using System;
using UnityEngine;

[Serializable]
public class SM_materialAlphaFader : MonoBehaviour
{
    public float fadeSpeed;
    public float beginTintAlpha;

    public SM_materialAlphaFader()
    {
        fadeSpeed = 1;
        beginTintAlpha = 0.5f;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // With the defaults, alpha goes from 0.5 to 0 in half a second, then keeps falling below
        // zero because nothing stops it.
        beginTintAlpha -= Time.deltaTime * fadeSpeed;
        renderer.material.SetColor("_TintColor", new Color(1, 1, 1, beginTintAlpha));
    }
}
