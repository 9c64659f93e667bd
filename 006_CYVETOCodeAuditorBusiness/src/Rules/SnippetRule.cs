/*
 * Runs a user-written rule: source code kept in the rule row is compiled in memory with CodeDom,
 * checked to contain exactly one public IRuleSnippet class with a parameterless constructor, and
 * that class's Check does the audit. A successful compile is cached and reused until Language or
 * SourceCode changes; failed compiles are not cached, so each Check retries and reports the
 * errors. Runtime exceptions from the snippet become a BailOut result rather than escaping.
 */
using System;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using CYVETO.CodeAuditor.Business.Targets;
using CYVETO.CodeAuditor.Business.Properties;

namespace CYVETO.CodeAuditor.Business.Rules
{
    public class SnippetRule : Rule
    {
        private SnippetLanguage _language;
        private CompilerResults _precompiledAssembly;

        internal SnippetRule(CodeAuditorDataSet.RuleRow underlyingRow) : this(underlyingRow, SnippetLanguage.VisualBasic) { } //VB will be the default language.

        internal SnippetRule(CodeAuditorDataSet.RuleRow underlyingRow, SnippetLanguage language) : base(underlyingRow)
        {
            this.Language = language;

            //Source code will be the empty template.
            if (underlyingRow.IsSearchStringNull() || underlyingRow.SearchString.Trim().Length == 0)
            {
                // Blank or whitespace-only source is replaced in the row by the chosen language's
                // template, so a new rule starts from a template.
                if (this.Language == SnippetLanguage.CSharp)
                    underlyingRow.SearchString = Properties.Resources.SnippetRule_DefaultSourceCode_CSharp;
                else if (this.Language == SnippetLanguage.VisualBasic)
                    underlyingRow.SearchString = Properties.Resources.SnippetRule_DefaultSourceCode_VB;
            }
        }

        public virtual SnippetLanguage Language
        {
            get { return _language; }
            set
            {
                _language = value;
                // Clearing the cache forces recompilation with the new compiler on the next Check.
                PrecompiledAssembly = null;
            }
        }

        public virtual String SourceCode
        {
            get { return RuleRow.SearchString; }
            set
            {
                RuleRow.SearchString = value;
                // Edited source invalidates the compiled assembly.
                PrecompiledAssembly = null;
            }
        }

        protected virtual CompilerResults PrecompiledAssembly
        {
            get { return _precompiledAssembly; }
            set { _precompiledAssembly = value; }
        }

        public virtual CompilerResults Compile()
        {
            CompilerResults result = null;
            // Returns the cached results without recompiling when an earlier compile succeeded.
            if (PrecompiledAssembly != null)
                result = PrecompiledAssembly;
            else
            {
                // Code generation using CodeDom
                CodeDomProvider codeProvider = null;
                switch (Language)
                {
                    case SnippetLanguage.VisualBasic:
                        codeProvider = CodeDomProvider.CreateProvider("VB");
                        break;
                    case SnippetLanguage.CSharp:
                        codeProvider = CodeDomProvider.CreateProvider("C#");
                        break;
                }

                CompilerParameters compilerParam = new CompilerParameters();
                compilerParam.GenerateExecutable = false;
                // In-memory generation writes no output file; debug information is included in the
                // compiled snippet.
                compilerParam.GenerateInMemory = true;
                compilerParam.IncludeDebugInformation = true;

                // Reference to the libraries
                compilerParam.ReferencedAssemblies.Add("System.dll");
                compilerParam.ReferencedAssemblies.Add("System.Drawing.dll");
                compilerParam.ReferencedAssemblies.Add("System.Data.dll");
                compilerParam.ReferencedAssemblies.Add("System.Xml.dll");
                // Lets snippets use this assembly's types, referenced by its local path.
                compilerParam.ReferencedAssemblies.Add(typeof(SnippetRule).Assembly.Location); // Code Auditor binary file

                // Compile
                result = codeProvider.CompileAssemblyFromSource(compilerParam, this.SourceCode);

                // Add additional error checks
                if (!result.Errors.HasErrors)
                {
                    Type[] classes = GetSnippetClasses(result.CompiledAssembly);
                    if (classes.Length == 0)
                    {
                        CompilerError error = new CompilerError();
                        error.FileName = "";
                        error.Line = 0;
                        error.IsWarning = false;
                        error.Column = 0;
                        error.ErrorText = "No classes in your custom snippet implement " + typeof(IRuleSnippet).FullName + ". This interface must be implemented before your custom rule can be run.";
                        result.Errors.Add(error);
                    }
                    else if (classes.Length > 1)
                    {
                        CompilerError error = new CompilerError();
                        error.FileName = "";
                        error.Line = 0;
                        error.IsWarning = false;
                        error.Column = 0;
                        error.ErrorText = "Multiple classes in your custom snippet implement " + typeof(IRuleSnippet).FullName + ". This interface may only be implemented once per snippet.";
                        result.Errors.Add(error);
                    }
                    else if (classes[0].GetConstructor(new Type[0]) == null)
                    {
                        CompilerError error = new CompilerError();
                        error.FileName = "";
                        error.Line = 0;
                        error.IsWarning = false;
                        error.Column = 0;
                        error.ErrorText = "The class  " + classes[0].FullName + " is a custom Code Auditor rule but does not have a parameterless constructor.";
                        result.Errors.Add(error);
                    }
                }

                // Pass error free
                if (!result.Errors.HasErrors)
                {
                    // Only an error-free result is cached; warnings alone do not stop caching.
                    PrecompiledAssembly = result;
                }
            }
            return result;
        }

        public override void Check(ITarget primaryTarget, TargetCollection targets, RuleResult result)
        {
            // Compile if no precompiled assembly is found
            if (PrecompiledAssembly == null)
            {
                // Compile errors mark the result CompilationError; each non-warning error adds its
                // line and text to the result, and execution is skipped because no assembly is
                // cached.
                CompilerResults compile = Compile();
                if (compile.Errors.HasErrors)
                {
                    result.ResultCode = RuleResultCode.CompilationError;
                    foreach (CompilerError err in compile.Errors)
                    {
                        if (!err.IsWarning)
                        {
                            result.LineNumbers.Add(new LineObject(err.Line, false));
                            result.Notes += err.ToString() + Environment.NewLine;
                        }
                    }
                    // Removes the trailing newline added after the last error.
                    result.Notes = result.Notes.Trim();
                }
            }

            if (PrecompiledAssembly != null)
            {
                try
                {
                    // Dynamic creation of the class defined by the user.
                    Type snippetClass = GetSnippetClasses(PrecompiledAssembly.CompiledAssembly)[0];
                    // A fresh instance is created for every check, so snippet state does not carry
                    // over between targets.
                    IRuleSnippet instance = (IRuleSnippet)snippetClass.Assembly.CreateInstance(snippetClass.FullName);

                    // Use the built-in Check method
                    instance.Check(primaryTarget, targets, result);
                }
                catch (CYVETO.CodeAuditor.Business.Targets.TargetException tex)
                {
                    // Target read or write failures report just their message; any other exception
                    // reports its full text including the stack trace.
                    result.ResultCode = RuleResultCode.BailOut;
                    result.Notes = tex.Message;
                }
                catch (Exception ex)
                {
                    result.ResultCode = RuleResultCode.BailOut;
                    result.Notes = ex.ToString();
                }
            }
        }

        private static Type[] GetSnippetClasses(Assembly assembly)
        {
            // Only public types are considered, so a non-public implementation counts as missing.
            Type[] exportedTypes = assembly.GetExportedTypes();
            List<Type> snippetClasses = new List<Type>();
            foreach (Type type in exportedTypes)
            {
                if (typeof(IRuleSnippet).IsAssignableFrom(type))
                {
                    snippetClasses.Add(type);
                }
            }
            return snippetClasses.ToArray();
        }
    }
}
