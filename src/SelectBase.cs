/*
 * The SelectionBase attribute makes the Unity editor pick this object when one of its children is
 * clicked in the Scene view.
 */
using UnityEngine;

[SelectionBase]
public class SelectBase : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
}
