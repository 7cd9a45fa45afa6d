/*
 * A Graphic that draws nothing: it empties its mesh after the base fills it, so only its rectangle
 * remains.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonCollider : Graphic
{
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        base.OnPopulateMesh(vh);
        vh.Clear();
    }
}
