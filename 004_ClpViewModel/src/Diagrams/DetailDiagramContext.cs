using System;
using ClpModel;

namespace ClpViewModel.Diagrams 
{
    /// <summary>
    /// Carries what a diagram detail screen needs: the diagram, its 1-based position in a sequence,
    /// the sequence length, and optionally the milled part whose diagrams make up that sequence.
    /// </summary>
    public class DetailDiagramContext
    {
        public DetailDiagramContext(DiagramVM diagramVM, int diagramsCount, int currentDiagramNumber, MilledPart selectedPart= null)
        {
            DiagramVM = diagramVM;
            DiagramsCount = diagramsCount;
            CurrentDiagramNumber = currentDiagramNumber;
            SelectedPart = selectedPart;
        }
        public DiagramVM  DiagramVM            { get; private set; }
        public Int32 DiagramsCount        { get; private set; }
        public Int32 CurrentDiagramNumber { get; private set; }
        public MilledPart SelectedPart { get; private set; }

        public bool CanGoForward 
        {
            // CurrentDiagramNumber is 1-based: with 5 diagrams, number 5 cannot go forward and
            // number 1 cannot go back.
            get { return CurrentDiagramNumber < DiagramsCount; }
        }
        public bool CanGoBack
        {
            get { return CurrentDiagramNumber > 1; }
        }
    }
}
