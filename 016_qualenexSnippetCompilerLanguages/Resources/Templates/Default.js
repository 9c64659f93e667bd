import System;

Console.WriteLine("Hello from Snippet Compiler");
