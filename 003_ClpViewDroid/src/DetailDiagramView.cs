/*
 * Draws one diagram and lets the user pan, pinch-zoom and double-tap to zoom it. Touch events
 * update a cumulative translation and a zoom factor kept between 1 and 10. BDScaleListener
 * forwards pinch steps to OnScale. Any change rebuilds _args through DiagramViewComponentFactory
 * from the baseline size, context and zoom, then invalidates the view. OnDraw applies the pan,
 * flips y so the origin sits at the lower left, and hands the canvas to DiagramPainter.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using ClpViewModel.Diagrams;
using ClpViewModel.Utility;

namespace ClpView.Droid
{
    public class BDScaleListener : ScaleGestureDetector.SimpleOnScaleGestureListener
    {
        readonly DetailDiagramView _view;

        public BDScaleListener(DetailDiagramView view)
        {
            _view = view;
        }

        public override bool OnScale(ScaleGestureDetector detector)
        {
            _view.OnScale(detector.ScaleFactor, new BDPoint(detector.FocusX, detector.FocusY));
            // Returning true tells ScaleGestureDetector the step was consumed, so the next
            // ScaleFactor is measured from this event.
            return true;
        }
    }

    public class DetailDiagramView : View
    {
        /// <summary>
        /// A zoom of 1 shows the whole diagram at the baseline view size; 10 is the closest zoom
        /// allowed.
        /// </summary>
        private const float MinZoom = 1.0f;
        private const float MaxZoom = 10.0f;

        enum GestureMode
        {
            None,
            Drag,
            Zoom
        };

        private BDScaleListener _scaleListener;
        private GestureDetector.SimpleOnGestureListener _simpleListener;
        private ScaleGestureDetector _scaleDetector;
        private GestureDetector _doubleTapDetector;
        private DetailDiagramContext _context;
        private DiagramTileSourceViewArgs _args;
        private DiagramPainter _painter;

        //Gestures
        private BDSize _cumGestureTranslation;
        /// <summary>
        /// The last touch point, used to turn each Move into a delta.
        /// </summary>
        private BDPoint priorPt;
        /// <summary>
        /// The current zoom; OnScale clamps it to MinZoom..MaxZoom, and a double tap sets it to
        /// exactly 1 or 2.
        /// </summary>
        private float _clampedScaleFactor = 1f;

        //View Expressed in Screen Coordinates
        private BDSize _baselineSize;

        public DetailDiagramView(Context context)
            : base(context)
        {
            this.Initialize();
        }

        public DetailDiagramView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            this.Initialize();
        }

        public DetailDiagramView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            this.Initialize();
        }

        private void Initialize()
        {
            _scaleListener = new BDScaleListener(this);
            _scaleDetector = new ScaleGestureDetector(this.Context, _scaleListener);

            _simpleListener = new GestureDetector.SimpleOnGestureListener();
            // Only the DoubleTap event of this detector is handled; the default listener supplies
            // the gesture recognition.
            _doubleTapDetector = new GestureDetector(_simpleListener);
            _doubleTapDetector.DoubleTap += (sender, e) => this.OnDoubleTap();

            _painter = DiagramViewComponentFactory.CreateDetailedPainter();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            BDPoint pt = new BDPoint(e.GetX(), e.GetY());
            // These snapshots let the code after the switch tell whether this event changed the
            // pan or the zoom.
            var priorTranslation = _cumGestureTranslation;
            var priorScaleFactor = _clampedScaleFactor;

            switch (e.Action & MotionEventActions.Mask)
            {
                case MotionEventActions.Down:
                    priorPt = pt;
                    break;
                // Down and PointerUp both rebase priorPt, so the next Move measures from the
                // current point instead of an older one.
                case MotionEventActions.PointerUp:
                    priorPt = pt;
                    break;
                case MotionEventActions.Move:
                    // Pan accumulates per-move deltas; moving from (100,200) to (90,210) adds
                    // (-10,10) before clamping.
                    _cumGestureTranslation += (pt - priorPt);
                    priorPt = pt;
                    ClampTranslation();
                    break;
                case MotionEventActions.PointerDown:
                    break;
                case MotionEventActions.Up:
                    break;
            }

            // Both detectors see every event after panning has been handled; the scale detector
            // may call OnScale and change the zoom here.
            _scaleDetector.OnTouchEvent(e);
            _doubleTapDetector.OnTouchEvent(e);

            // Args are rebuilt and the view invalidated only when the pan or the zoom actually
            // changed.
            bool needToRedraw = ((priorTranslation != _cumGestureTranslation) || (priorScaleFactor != _clampedScaleFactor));
            if (needToRedraw)
            {
                this.UpdateArgs();
            }
            
            // Consuming every event keeps the whole gesture sequence coming to this view.
            return true;
        }

        private void OnDoubleTap()
        {
            // A double tap toggles between the whole diagram and 2x zoom.
            if (_clampedScaleFactor == 1f)
            {
                _clampedScaleFactor = 2f;
                // At 2x the content is twice the baseline size, so shifting by half the baseline
                // centres it; a 1000-wide view scales to 2000 and shows x 500..1500.
                _cumGestureTranslation = new BDSize(-_baselineSize.Width / 2, -_baselineSize.Height / 2);
            }
            else
            {
                _cumGestureTranslation = new BDSize();  //Zero
                _clampedScaleFactor = 1f;
            }

            this.UpdateArgs();
        }

        /// <summary>
        /// _args still holds the previous zoom's scaled size here, and that is what converts the
        /// focus into a fraction of the content; OnTouchEvent rebuilds the args afterwards.
        /// </summary>
        public void OnScale(float scaleFactor, BDPoint ptFocus)
        {
            float scaleFactorRaw = _clampedScaleFactor * scaleFactor;
            _clampedScaleFactor = Math.Max(MinZoom, Math.Min(scaleFactorRaw, MaxZoom));

            //Translation adjustment
            //The idea: we're zooming, but ptFocus is getting translated. Find that point in model
            //coords and update our translation so the view keeps that same point
            BDPoint ptModFocus = new BDPoint((ptFocus.X - _cumGestureTranslation.Width) / _args.ScaledViewSize.Width, (ptFocus.Y - _cumGestureTranslation.Height) / _args.ScaledViewSize.Height);
            // With width 1000, old zoom 1, no pan and focus x 500, the fraction is 0.5; at zoom 2
            // the content is 2000 wide, the focus lands at 1000, and the translation becomes
            // 500-1000 = -500, so the point under the fingers stays put.
            BDSize sizeProposed = _baselineSize * _clampedScaleFactor;
            var ptViewFocus = new BDPoint(sizeProposed.Width * ptModFocus.X, sizeProposed.Height * ptModFocus.Y);
            _cumGestureTranslation = ptFocus - ptViewFocus;
            ClampTranslation();
        }

        private void ClampTranslation()
        {   //prevent panning off edges
            // Translation must stay between (view size - scaled size) and 0; a 1000-wide view at
            // zoom 3 allows -2000..0, and at zoom 1 both bounds are 0.
            if (_cumGestureTranslation.Width > 0)
            {
                _cumGestureTranslation.Width = 0;
            }

            float tmin = this.Width - _args.ScaledViewSize.Width;
            if (_cumGestureTranslation.Width < tmin)
            {
                _cumGestureTranslation.Width = tmin;
            }

            if (_cumGestureTranslation.Height > 0)
            {
                _cumGestureTranslation.Height = 0;
            }

            float tmint = this.Height - _args.ScaledViewSize.Height;
            if (_cumGestureTranslation.Height < tmint)
            {
                _cumGestureTranslation.Height = tmint;
            }
        }

        /// <summary>
        /// The activity declares orientation and screen-size changes, so rotation arrives here
        /// instead of recreating the view, and the zoom is reset to show the whole diagram.
        /// </summary>
        protected override void OnConfigurationChanged(Configuration newConfig)
        {   //Reset zoom when config changes
            base.OnConfigurationChanged(newConfig);
            _cumGestureTranslation = new BDSize();  //Zero
            _clampedScaleFactor = 1;
        }

        /// <summary>
        /// A write-only property; assigning it rebuilds the args straight away.
        /// </summary>
        public DetailDiagramContext DiagramContext
        {
            set
            {
                _context = value;
                this.UpdateArgs();
            }
        }

        private void UpdateArgs()
        {
            // The args depend on the baseline size, the context and the zoom, so this runs
            // whenever any of them changes.
            _args = DiagramViewComponentFactory.CreateFullScreenArgs(_baselineSize, _context, _clampedScaleFactor);
            this.Invalidate();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // The baseline is the unzoomed view size; the zoomed content size is derived from it.
            _baselineSize = new BDSize(w, h);
            this.UpdateArgs();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            //Triggered by Invalidate()

            if (_context != null)
            {
                // The order matters: pan first, then move the origin to the bottom of the scaled
                // content, then flip y so that model y=0 is drawn at that bottom edge.
                canvas.Translate(_cumGestureTranslation.Width, _cumGestureTranslation.Height);
                canvas.Translate(0, _args.ScaledViewSize.Height);
                canvas.Scale(1, -1);      //Convert native UI view coords (upper left origin) to fabricator view (lower left origin)
                canvas.DrawColor(Skin.DiagramViewBackgroundColor);
                _painter.Draw(canvas, _context, _args);
            }
        }
    }
}
