/*
 * Operations the project chooser drives on its view: info, dismissal, reloads, errors and row
 * selection.
 */
namespace ClpViewModel.ProjectChooser
{
    public interface IProjectChooserView
    {
        void ShowFirstTimeInfo();
        void Dismiss();
        void ReloadTable();
        void ShowFileOpenErrorMsg();
        void SelectProject(int row);
    }
}
