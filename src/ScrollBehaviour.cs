/*
 * Scrolls one material's texture by adding uvAnimationRate times frame time to a running offset
 * each late update.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour
{
    public string textureName = "_MainTex";
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public int materialIndex = 0;

    private Vector2 uvOffset = Vector2.zero;

    private void LateUpdate()
    {
        uvOffset += (uvAnimationRate * Time.deltaTime);
        // The offset keeps advancing while the renderer is hidden.
        if (renderer.enabled)
        {
            renderer.materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }
}
