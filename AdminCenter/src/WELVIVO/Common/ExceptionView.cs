/*
 * Formats an exception's source, target method, message, stack trace and every Data entry into one
 * text, and shows it in an error message box with an OK button.
 */
namespace WELVIVO.Common
{
  using System;

  // The class provides exception handling related methods and helpers
  public static class ExceptionView
  {
    // Display exception information in a tidy message box.
    public static void MsgBox( Exception e )
    {
      System.Text.StringBuilder excTxt = new System.Text.StringBuilder();
      excTxt.AppendLine( "Exception in " + e.Source + "." + 
                            e.TargetSite   + ":\n" + 
                            e.Message +
                            "\nStackTrace\n" + 
                            e.StackTrace ); 
      // Each Data entry adds one line, giving "key 'k', value 'v'".
      foreach( System.Collections.DictionaryEntry pair in e.Data ) 
      {
        excTxt.AppendLine( "key '" + pair.Key + 
                             "', value '" + pair.Value + "'");
      }
      System.Windows.Forms.MessageBox.Show( excTxt.ToString(), 
        "Exception", System.Windows.Forms.MessageBoxButtons.OK, 
        System.Windows.Forms.MessageBoxIcon.Error );
    }
  }
}
