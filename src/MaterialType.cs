/*
 * Marks a GameObject with one of ten surface material kinds, chosen in the Inspector.
 */
using UnityEngine;

public class MaterialType : MonoBehaviour {

public MaterialTypeEnum TypeOfMaterial;

[System.Serializable]
public enum MaterialTypeEnum{
Plaster,Metall,Folliage,Rock,Wood,Brick,Concrete,Dirt,Glass,Water
}
}
