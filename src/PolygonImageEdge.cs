/*
 * Stores a serializable list of per-edge float weights, with EdgeCount reporting the list length,
 * or zero when the list is null.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PolygonImageEdge
{
	[SerializeField]
	List<float> m_Weights;

    public int EdgeCount
    {
        get       
        { 
            if(m_Weights == null)
            {
                return 0;
            }
            else
            {
                return m_Weights.Count;
            }
        }
    }

    /// <summary>
    /// Returns the list itself, so changes made by callers change the serialized data.
    /// </summary>
    public List<float> Weights
    {
        get { return m_Weights; }
    } 

}
