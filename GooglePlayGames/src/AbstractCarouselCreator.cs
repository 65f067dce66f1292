/*
 * Fills an F_Carousel: the carousel adds each item from the template, then the item's
 * AbstractTemplate component gets the carousel and is set up from an id.
 */
using UnityEngine;

public abstract class AbstractCarouselCreator : F_SpriteRefCounter
{
    public GameObject template;
    public F_Carousel carousel;

    protected void CreateCarouselItem(string id)
    {
        GameObject go = carousel.AddElementFromTemplate(template);
        AbstractTemplate temp = go.GetComponent(typeof(AbstractTemplate)) as AbstractTemplate;
        temp.SetCarousel(carousel);
        temp.SetupCarouselItem(id);
    }
}
