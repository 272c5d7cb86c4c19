/*
 * Groups tween descriptions into two storyboards, one playing every forward animation and one
 * every reverse animation, and drives them through a small state machine. AddSequences hands each
 * description to TransfertAnimation, which copies its aIn into StoryboardIn and its aOut into
 * StoryboardOut. Start, Reverse, Stop and Pause switch between the two storyboards and record the
 * result in _ActualState. The storyboards' Completed handlers also update that state and raise
 * TweenCompleted or ReverseCompleted with FreeReference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;

namespace Tweened
{
    public class Tween
    {
        #region Enum && Fields && Properties
        /// <summary>
        /// Handler shape for both completion events; freeReference receives whatever the caller
        /// stored in FreeReference.
        /// </summary>
        public delegate void StoryboardComplete(Tween sender, object freeReference);
        /// <summary>
        /// Current position in the state machine; it starts as Stopped and changes only through the
        /// control methods and the two Completed handlers.
        /// </summary>
        private TweenedState _ActualState;
        private StoryboardComplete StoryboardCompleted;
        private StoryboardComplete ReverseStoryboardCompleted;

        /// <summary>
        /// Holds every forward animation; StoryboardOut holds the matching reverse ones in the same
        /// add order.
        /// </summary>
        private Storyboard StoryboardIn = new Storyboard();
        private Storyboard StoryboardOut = new Storyboard();
        private List<TweenDescription> tweenObjectList = new List<TweenDescription>();

        public object FreeReference { get; set; }
        public TweenedState ActualState { get { return _ActualState; } }
        public int Count { get { return this.tweenObjectList.Count; } }
        /// <summary>
        /// When true, finishing the forward storyboard immediately begins the reverse one.
        /// </summary>
        public bool AutoReverse { get; set; }
        /// <summary>
        /// Applies only to StoryboardIn; the reverse storyboard's begin time is not touched here.
        /// </summary>
        public TimeSpan? BeginTime { get { return this.StoryboardIn.BeginTime; } set { this.StoryboardIn.BeginTime = value; } }
        public double TweenSpeedRatio { get { return this.StoryboardIn.SpeedRatio; } set { this.StoryboardIn.SpeedRatio = value; } }
        public double ReverseSpeedRatio { get { return this.StoryboardOut.SpeedRatio; } set { this.StoryboardOut.SpeedRatio = value; } }
        public enum TweenedState { Tweening, Reversing, Stopped, Paused, RPaused, Completed };
        #endregion

        #region Constructor
        public Tween()
        {
            this._ActualState = TweenedState.Stopped;
            StoryboardIn.Completed += new EventHandler(StoryboardIn_Completed);
            StoryboardOut.Completed += new EventHandler(StoryboardOut_Completed);
            // Both storyboards go into the application's resources under one fresh GUID with _in
            // and _out suffixes, so keys differ between Tween instances; Application.Current must
            // exist when a Tween is constructed.
            Guid g = Guid.NewGuid();
            Application.Current.Resources.Add(g.ToString() + "_out", this.StoryboardOut);
            Application.Current.Resources.Add(g.ToString() + "_in", this.StoryboardIn);
        }
        #endregion
        public event StoryboardComplete TweenCompleted
        {
            add { StoryboardCompleted += value; }
            remove { StoryboardCompleted -= value; }
        }
        public event StoryboardComplete ReverseCompleted
        {
            add { ReverseStoryboardCompleted += value; }
            remove { ReverseStoryboardCompleted -= value; }
        }
        #region Storyboard Completed Events
        /// <summary>
        /// ReverseCompleted handlers run before the state becomes Stopped, so they still see
        /// Reversing.
        /// </summary>
        void StoryboardOut_Completed(object sender, EventArgs e)
        { if (this.ReverseStoryboardCompleted != null) ReverseStoryboardCompleted(this, this.FreeReference); _ActualState = TweenedState.Stopped; }

        /// <summary>
        /// With AutoReverse the reverse storyboard is begun and the state set to Reversing before
        /// TweenCompleted fires, so handlers see Reversing rather than Completed.
        /// </summary>
        void StoryboardIn_Completed(object sender, EventArgs e)
        { if (AutoReverse == true) { StoryboardOut.Begin(); _ActualState = TweenedState.Reversing; } else { _ActualState = TweenedState.Completed; } if (this.StoryboardCompleted != null) StoryboardCompleted(this, this.FreeReference); }
        #endregion
        #region List<TweenDescription> methods
        /// <summary>
        /// Each description is appended to the list and its animations are added to the storyboards
        /// at once.
        /// </summary>
        public TweenDescription[] AddSequences(params TweenDescription[] tos)
        {
            foreach (TweenDescription to in tos)
            {
                this.tweenObjectList.Add(to);
                this.TransfertAnimation(to);
            }
            return tos;
        }

        /// <summary>
        /// Takes descriptions out of the list that Count reports; animations placed in the
        /// storyboards by AddSequences are not touched here.
        /// </summary>
        public TweenDescription[] RemoveSequences(params TweenDescription[] tos)
        {
            foreach (TweenDescription to in tos)
                this.tweenObjectList.Remove(to);
            return tos;
        }

        public void ClearSequences()
        {
            this.tweenObjectList.Clear();
        }
        #endregion
        #region Tween Controls
        /// <summary>
        /// A running reverse is stopped first so only one storyboard drives the properties; Begin
        /// then plays the forward storyboard from its start.
        /// </summary>
        public void Start()
        {
            if (this._ActualState == TweenedState.Reversing)
            {
                this.StoryboardOut.Stop();
            }
            this.StoryboardIn.Begin();
            this._ActualState = TweenedState.Tweening;
        }
        /// <summary>
        /// Mirror of Start: a running forward storyboard is stopped, then the reverse storyboard
        /// begins.
        /// </summary>
        public void Reverse()
        {
            if (_ActualState == TweenedState.Tweening)
            {
                this.StoryboardIn.Stop();
            }
            this.StoryboardOut.Begin();
            this._ActualState = TweenedState.Reversing;
        }
        public void Stop()
        {
            this._ActualState = TweenedState.Stopped;
            this.StoryboardIn.Stop();
            this.StoryboardOut.Stop();
        }
        /// <summary>
        /// Acts as a toggle: Tweening becomes Paused and Reversing becomes RPaused, and a second
        /// call resumes the matching storyboard; in Stopped or Completed nothing happens.
        /// </summary>
        public void Pause()
        {
            switch (this._ActualState)
            {
                case TweenedState.Tweening:
                    this.StoryboardIn.Pause();
                    _ActualState = TweenedState.Paused;
                    break;
                case TweenedState.Reversing:
                    this.StoryboardOut.Pause();
                    _ActualState = TweenedState.RPaused;
                    break;
                case TweenedState.Paused:
                    this.StoryboardIn.Resume();
                    _ActualState = TweenedState.Tweening;
                    break;
                case TweenedState.RPaused:
                    this.StoryboardOut.Resume();
                    _ActualState = TweenedState.Reversing;
                    break;
            }
        }
        #endregion
        #region life Methods
        /// <summary>
        /// The property's TType picks the cast: Simple and RenderTransform expect a
        /// TweenDoubleDescription and Color a TweenColorDescription; the as cast yields null when
        /// the object is of the other class.
        /// </summary>
        private void TransfertAnimation(TweenDescription pTo)
        {
            switch (pTo.TweenProperty.TType)
            {
                case TweenedType.Simple:
                    this.StoryboardIn.Children.Add((pTo as TweenDoubleDescription).aIn);
                    this.StoryboardOut.Children.Add((pTo as TweenDoubleDescription).aOut);
                    break;
                case TweenedType.RenderTransform:
                    this.StoryboardIn.Children.Add((pTo as TweenDoubleDescription).aIn);
                    this.StoryboardOut.Children.Add((pTo as TweenDoubleDescription).aOut);
                    break;
                case TweenedType.Color:
                    this.StoryboardIn.Children.Add((pTo as TweenColorDescription).aIn);
                    this.StoryboardOut.Children.Add((pTo as TweenColorDescription).aOut);
                    break;
            }
        }
        #endregion
    }
}
