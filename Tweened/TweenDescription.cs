/*
 * Declares the one member every tween description exposes: its TweenProperty.
 */
namespace Tweened
{
    public interface TweenDescription
    {
        TweenedProperty TweenProperty { get; }
    }
}
