/*
 * Base for a carousel item: overriding SetCarousel is optional, SetupCarouselItem is required.
 */
using UnityEngine;

public abstract class AbstractTemplate : F_SpriteRefCounter
{
    public virtual void SetCarousel(F_Carousel carousel)
    {

    }

    public abstract void SetupCarouselItem(string id);
}
