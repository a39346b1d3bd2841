/*
 * Backs a done-count control for one diagram. It formats the "done / count" label and enables
 * increment and decrement only within 0..Count. Each user action is forwarded to the DiagramVM,
 * which passes it to the context, and then the view is asked to redraw.
 */
using System;
using ClpCore;

namespace ClpViewModel.Diagrams
{
    public class DiagramDoneCtrlViewModel
    {
        private readonly IDiagramDoneCtrl _view;

        public DiagramDoneCtrlViewModel(DiagramVM diagramVM, IDiagramDoneCtrl view)
        {
            DiagramVM = diagramVM;
            _view = view;
        }

        public DiagramVM DiagramVM { get; set; }

        public TristateBool IsDone
        {
            get { return DiagramVM.IsDone; }
        }

        public String LabelText
        {
            // Example: 3 of 10 done gives "3 / 10  Done".
            get { return String.Format("{0} / {1}  Done",DiagramVM.DoneCount, DiagramVM.Count); }
        }

        public Boolean IsEnableIncrement
        {
            get { return DiagramVM.DoneCount < DiagramVM.Count; }
        }

        public Boolean IsEnableDecrement
        {
            get { return DiagramVM.DoneCount != 0; }
        }

        public void ViewToggledCheckbox(TristateBool isChecked)
        {
            DiagramVM.IsDone = isChecked;
            _view.Update();
        }

        public void ViewIncremented()
        {
            DiagramVM.DoneCount++;
            _view.Update();
        }

        public void ViewDecremented()
        {
            // Only valid while IsEnableDecrement is true, because DoneCount is unsigned.
            DiagramVM.DoneCount--;
            _view.Update();
        }
    }
}
