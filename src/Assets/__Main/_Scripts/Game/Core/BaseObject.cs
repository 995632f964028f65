/*
 * Recolours or retextures every material with a given name on the renderers under this GameObject;
 * both setters share one lookup that gathers the matching materials from each child renderer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseObject : MonoBehaviour
{
    public void SetMatColor(string name, Color color)
    {
        foreach (Material m in GetMaterials(name))
        {
            m.color = color;
        }
    }

    public void SetMatTexture(string name, Texture texture)
    {
        foreach (Material m in GetMaterials(name))
        {
            m.mainTexture = texture;
        }
    }

    List<Material> GetMaterials(string name)
    {
        List<Material> list = new List<Material>();
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            // Matching is by exact material name, so no match gives an empty list and the setters
            // do nothing.
            list.AddRange(Array.FindAll(r.materials, m => m.name == name));
        }
        return list;
    }
}
