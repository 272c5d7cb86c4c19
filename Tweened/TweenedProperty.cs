/*
 * Bundles what a tween needs to reach one property: the storyboard path as text and as a ready
 * PropertyPath, the dependency property and owner object for direct access, a type label, and the
 * TweenedType that decides how descriptions handle it.
 */
using System.Windows;

namespace Tweened
{
    public class TweenedProperty
    {
        /// <summary>
        /// Internal, so code outside the library gets instances from TweenableProperties.
        /// </summary>
        internal TweenedProperty(TweenedType tType, string propertie, DependencyProperty accessPropertie, DependencyObject propType, string animationType)
        {
            Prop = propertie;
            AccessProp = accessPropertie;
            PropType = propType;
            AnimationType = animationType;
            TType = tType;
            cheminProp = new PropertyPath(Prop);
        }

        #region Properties
        internal string Prop
        {
            get;
            set;
        }

        internal DependencyProperty AccessProp
        {
            get;
            set;
        }

        internal DependencyObject PropType
        {
            get;
            set;
        }

        internal string AnimationType
        {
            get;
            set;
        }

        internal TweenedType TType
        {
            get;
            set;
        }

        internal PropertyPath cheminProp
        {
            get;
            set;
        }
        #endregion
    }    
}
