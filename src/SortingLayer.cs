/*
 * Keeps every Renderer on this GameObject on the serialized sorting layer and order: each property
 * setter stores its value and pushes it to all attached renderers. Awake and OnValidate re-apply
 * the fields, so renderers match at load and after Inspector edits, even in edit mode.
 */
using UnityEngine;

[RequireComponent(typeof (Renderer)), ExecuteInEditMode]
public class SortingLayer : MonoBehaviour
{
    [SerializeField, SortingLayerAttribute]
    private string layerName = "Default";

    [SerializeField]
    private int orderInLayer = 0;

    private Renderer _renderer;

    void Awake()
    {
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    void OnValidate()
    {
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    public string LayerName
    {
        get { return layerName; }
        set
        {
            layerName = value;
            foreach (Renderer r in GetComponents<Renderer>())
            {
                r.sortingLayerName = layerName;
            }
        }
    }

    public int OrderInLayer
    {
        get { return orderInLayer; }
        set
        {
            orderInLayer = value;
            foreach (Renderer r in GetComponents<Renderer>())
            {
                r.sortingOrder = orderInLayer;
            }
        }
    }
}

/// <summary>
/// Empty marker attribute applied to layerName; it carries no data of its own.
/// </summary>
class SortingLayerAttribute : PropertyAttribute
{
}
