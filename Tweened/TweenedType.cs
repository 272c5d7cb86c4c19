/*
 * Names three kinds of tween target: Simple, RenderTransform and Color.
 */
namespace Tweened
{
    public enum TweenedType { Simple, RenderTransform, Color }
}
