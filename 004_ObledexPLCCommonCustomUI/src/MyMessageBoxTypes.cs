// The message box types of IMessageBoxShower and IMessageBoxService are the Windows Forms ones:
// MyRestrictMessageBox hands a MessageBoxButtons to IMessageBoxShower.Show and returns its result as a DialogResult.
global using MyDialogResult = System.Windows.Forms.DialogResult;
global using MyMessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
global using MyMessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
global using MyMessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
