' Entry point that writes one fixed greeting line to the console.
Imports System

Public Module Snippet
	Public Sub Main()
		Console.WriteLine("Hello from Snippet Compiler")
	End Sub
End Module
