using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queues the boxer's commands in order for the fight to read.
/// </summary>
public class InputCommond : MonoBehaviour
{
    public Queue<CommondType> Commonds = new Queue<CommondType>();

    public void AddInputCommond(CommondType commond)
    {
        Commonds.Enqueue(commond);
    }
}
