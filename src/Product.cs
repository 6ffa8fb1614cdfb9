using UnityEngine;

[System.Serializable]
public class Product
{
    public string productName = string.Empty;
    /// <summary>
    /// The shop copies this as the base price per level, then overwrites the live value with base
    /// times level.
    /// </summary>
    public float productPrice=100;
    public string productDescription = string.Empty;       

    /// <summary>
    /// Copies the values of p2 into p1
    /// </summary>
    public static void CopyProduct(Product p1, Product p2)
    {
        // Strings are immutable, so sharing them between the two products cannot leak changes.
        p1.productName = p2.productName;
        p1.productPrice = p2.productPrice;
        p1.productDescription = p2.productDescription; 
    } 
}
