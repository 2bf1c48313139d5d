using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using System.Diagnostics;
using System.Windows.Forms;
namespace ElviNor.XDataToOutline
{
    public class LoadMain
    {
        static void sendMessage(string MsgStr)
        {
            if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument != null)
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(MsgStr);
        }
        public class Init : IExtensionApplication
        {
            public void Initialize()
            {
                sendMessage("\r\n***************************************************");
                sendMessage("\r\n* ElviNor.XDataToOutline .....loaded              *");
                sendMessage("\r\n***************************************************");

                sendMessage("\r\n* available commands are:                         *");
                sendMessage("\r\n*             ElviNor_ShowForm_XD                 *");

                sendMessage("\r\n***************************************************");
            }

            public void Terminate()
            {
                Debug.Print("AN: terminating");
            }
        }

        public class Commands
        {
            [CommandMethod("ElviNor_ShowForm_XD")] public static void ElviNor_ShowForm_XD()
            {
                if (pAppForm == null || pAppForm.IsDisposed) pAppForm = new F_Main();
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(pAppForm);
            }
            private static F_Main pAppForm = null;
        }//class 'Commands'
    }//class 'LoadMain'
}
