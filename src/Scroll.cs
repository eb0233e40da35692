/*
 * Scrolls the material's texture vertically by one full texture height every six seconds.
 */
using UnityEngine;

public class Scroll : MonoBehaviour
{
    private void Update()
    {
        Material material = GetComponent<MeshRenderer>().material;
        Vector2 offset = material.mainTextureOffset;

        offset.y += Time.deltaTime / 6;

        material.mainTextureOffset = offset;
    }
}
