using UnityEngine;

/// <summary>
/// An element of an F_Carousel.
/// </summary>
public class F_CarouselItem : MonoBehaviour
{
}
