/*
 * Declares a modal dialog that edits a SourceInfo, starting from an original backup location, and
 * reports the user's response.
 */
using System;
using System.Windows.Forms;
using WelmeVio.FileCatalogue;

namespace ZalreRa.Sources.Controls
{
    public interface ISourceRetrieverForm : IDisposable
    {
        SourceInfo GetSourceInfo(IBackupDestinationForFileCatalogues originalDestination);

        void SetSourceInfo(SourceInfo info);

        ResponseType ResultResponse{ get;}
        DialogResult ShowDialog(IWin32Window owner);
    }
}
