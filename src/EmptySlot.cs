/*
 * Marks one upgrade holder as filled or free and holds its image.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmptySlot : MonoBehaviour
{
    public bool isAssigned;
    public Image image;
}
