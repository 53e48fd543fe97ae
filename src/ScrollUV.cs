/*
 * Scrolls this renderer's main texture by setting its offset from elapsed time.
 */
using System;
using UnityEngine;

[Serializable]
public class ScrollUV : MonoBehaviour
{
    public float scrollSpeed_X;

    public float scrollSpeed_Y;

    public ScrollUV()
    {
        scrollSpeed_X = 0.5f;
        scrollSpeed_Y = 0.5f;
    }

    public virtual void Update()
    {
        // Offset is absolute time times speed, not a per-frame step: after 4 s at 0.5 it is 2.
        var offsetX = Time.time*scrollSpeed_X;
        var offsetY = Time.time*scrollSpeed_Y;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetX, offsetY);
    }

    public virtual void Main()
    {
    }
}
