/*
 * Layout base whose subclasses must implement a StartAnimation entry point.
 */
using UnityEngine;

public abstract class AbstractAnimatable : AbstractLayout
{
    public abstract void StartAnimation();
}
