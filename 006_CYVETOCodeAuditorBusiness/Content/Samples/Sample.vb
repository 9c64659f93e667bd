' Sample code for the Sample Job of the rules database: its last line has no line break.
Imports System.Windows.Forms

Public Class Greeting

    Public Sub Show()
        MessageBox.Show("Hello")
    End Sub

End Class