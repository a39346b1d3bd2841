/*
 * Renders a thumbnail of a diagram view model on an Android view by handing drawing to a thumbnail
 * painter from DiagramViewComponentFactory. Setting VM builds a drawing context from the model's
 * DiagramVM and recomputes the painter arguments from the current view size and the model's scale
 * factor. Size changes notify the model and rebuild those arguments. Drawing happens only after a
 * model has been set.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using ClpModel;
using ClpModel.Primitive;
using ClpModel.V2;
using ClpViewModel.Diagrams;
using ClpViewModel.Utility;

namespace ClpView.Droid
{
    public class ThumbnailDiagramView : View
    {
        private ThumbnailVM _vm;

        private DetailDiagramContext _context;
        private DiagramTileSourceViewArgs _args;

        private DiagramPainter _painter;

        public ThumbnailDiagramView(Context context) 
            : base(context)
        {
            Initialize();
        }

        public ThumbnailDiagramView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public ThumbnailDiagramView(Context context, IAttributeSet attrs, int defStyle)
            : base (context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Every constructor calls this, so the painter exists before any draw.
        /// </summary>
        private void Initialize()
        {
            _painter = DiagramViewComponentFactory.CreateThumbnailPainter();
        }

        public ThumbnailVM VM
        {
            set
            {
                _vm = value;

                _context = new DetailDiagramContext(_vm.DiagramVM, 1, 1, (MilledPart)null);
                UpdateArgs();
            }
        }

        private void UpdateArgs()
        {
            // Width and Height are zero before layout; OnSizeChanged recomputes the arguments once
            // the real size is known.
            var viewSize = new BDSize(Width, Height);
            _args = DiagramViewComponentFactory.CreateThumbnailArgs(viewSize, _context, _vm.ScaleFactor);
            // Requests a redraw so the new arguments take effect.
            Invalidate();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            // The model is notified first, so any ScaleFactor change it makes is read by
            // UpdateArgs.
            _vm.OnViewSizeChanged(new BDSize(w, h));
            UpdateArgs();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            if (_vm != null)
            {
                // 論理座標で (0, 0) から、Height の位置に原点が来るようにする。
                // y 軸を反転させる。
                canvas.Translate(0, _args.ScaledViewSize.Height);
                canvas.Scale(1, -1);

                // The painter draws in the y-up coordinate space set above.
                _painter.Draw(canvas, _context, _args);
            }
        }
    }
}
