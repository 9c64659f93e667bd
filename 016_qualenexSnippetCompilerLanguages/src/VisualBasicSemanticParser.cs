/*
 * Tells the editor where Visual Basic code folds and what a folded region shows.
 * GetTokenOutliningAction runs once per token, and pairs a block keyword with its matching End
 * keyword by giving both the same outlining key. PostParse collapses every region node after a
 * full parse. SetOutliningNodeCollapsedText builds the short label for each folded node. It starts
 * from the node's first token and reads forward to find a declared name or the region caption.
 */
using System;
using ActiproSoftware.SyntaxEditor;

namespace qualenex.SnippetCompiler.Languages
{
	public class VisualBasicSemanticParser : SemanticDefaultParser
	{
		public VisualBasicSemanticParser() : base()
		{
		}

		/// <summary>
		/// Token-based outlining is what makes the editor call GetTokenOutliningAction for each
		/// token.
		/// </summary>
		public override AutomaticOutliningSupportType AutomaticOutliningSupportType
		{
			get { return AutomaticOutliningSupportType.TokenBased; }
		}

		/// <summary>
		/// A start and an end action are matched only when their keys are equal, so a Start/End
		/// pair must always use the same key string. Tokens that match no case leave both ref
		/// arguments as they were passed in, and such tokens do not open or close a node.
		/// </summary>
		public override void GetTokenOutliningAction(TokenStream tokenStream, 
			ref string outliningKey, ref OutliningNodeAction tokenAction)
		{
			// Peek reads the current token without advancing the stream.
			Token token = tokenStream.Peek();

			switch (token.Key)
			{
					//------------
					// Procedures
					//------------
				case "SubReservedWordToken":
					outliningKey = "SubBlock";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "EndSubReservedWordToken":
					outliningKey = "SubBlock";
					tokenAction = OutliningNodeAction.End;
					break;

				case "FunctionReservedWordToken":
					outliningKey = "FunctionBlock";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "EndFunctionReservedWordToken":
					outliningKey = "FunctionBlock";
					tokenAction = OutliningNodeAction.End;
					break;

				case "PropertyReservedWordToken":
					outliningKey = "PropertyBlock";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "EndPropertyReservedWordToken":
					outliningKey = "PropertyBlock";
					tokenAction = OutliningNodeAction.End;
					break;

					//-----
					// Structures
					//-----
				case "ClassReservedWordToken":
					outliningKey = "ClassBlock";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "EndClassReservedWordToken":
					outliningKey = "ClassBlock";
					tokenAction = OutliningNodeAction.End;
					break;

				case "InterfaceReservedWordToken":
					outliningKey = "InterfaceBlock";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "EndInterfaceReservedWordToken":
					outliningKey = "InterfaceBlock";
					tokenAction = OutliningNodeAction.End;
					break;

				case "EnumReservedWordToken":
					outliningKey = "EnumBlock";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "EndEnumReservedWordToken":
					outliningKey = "EnumBlock";
					tokenAction = OutliningNodeAction.End;
					break;

				case "StructureReservedWordToken":
					outliningKey = "StructureBlock";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "EndStructureReservedWordToken":
					outliningKey = "StructureBlock";
					tokenAction = OutliningNodeAction.End;
					break;

				case "ModuleReservedWordToken":
					outliningKey = "ModuleBlock";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "EndModuleReservedWordToken":
					outliningKey = "ModuleBlock";
					tokenAction = OutliningNodeAction.End;
					break;

				case "NamespaceReservedWordToken":
					outliningKey = "NamespaceBlock";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "EndNamespaceReservedWordToken":
					outliningKey = "NamespaceBlock";
					tokenAction = OutliningNodeAction.End;
					break;

					//-----
					// Regions
					//-----
				case "RegionPreProcessorDirectiveStartToken":
					// The region key is the same string that PostParse collapses by name, so
					// renaming it here means renaming it there too.
					outliningKey = "RegionPreProcessorDirective";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "EndRegionPreProcessorDirectiveStartToken":
					outliningKey = "RegionPreProcessorDirective";
					tokenAction = OutliningNodeAction.End;
					break;
			}
		}
	
		/// <summary>
		/// The check is only on the ParseFromScratch flag. Regions therefore start collapsed after
		/// a full parse, and edits that lack this flag keep whatever state the user left them in.
		/// </summary>
		public override void PostParse(Document document, DocumentModification modification)
		{
			if (modification.HasFlag(DocumentModificationFlags.ParseFromScratch))
			{
				document.Outlining.RootNode.CollapseDescendants("RegionPreProcessorDirective");
			}
		}

		/// <summary>
		/// Looks up the token at the node's start offset, which is the keyword that opened the
		/// node. Node keys not handled below leave CollapsedText unchanged.
		/// </summary>
		public override void SetOutliningNodeCollapsedText(OutliningNode node)
		{
			TokenCollection tokens = node.Document.Tokens;
			int tokenIndex = tokens.IndexOf(node.StartOffset);
			string tokenKey = tokens[tokenIndex].Key;
			string tokenText;

			switch (tokenKey)
			{
				case "FunctionReservedWordToken":
				case "PropertyReservedWordToken":
				case "SubReservedWordToken":
				case "ClassReservedWordToken":
				case "InterfaceReservedWordToken":
				case "EnumReservedWordToken":
				case "StructureReservedWordToken":
				case "ModuleReservedWordToken":
				case "NamespaceReservedWordToken":
					string name = String.Empty;

					// Walks forward from the keyword to the first token that is not whitespace, a
					// line terminator or an open-parenthesis group, and takes that token as the
					// name. For "Function Add(a As Integer)" the name is "Add". If the tokens run
					// out first, name stays empty and the label becomes, for example, "Function
					// ()".
					while (++tokenIndex < tokens.Count)
					{
						if (!tokens[tokenIndex].IsWhitespace &&
							tokens[tokenIndex].Key != "LineTerminatorToken" &&
							tokens[tokenIndex].Key != "OpenParenthesisPatternGroup")
						{
							name = tokens.Document.GetTokenText(tokens[tokenIndex]);
							break;
						}
					}

					// Procedures get "()" appended whatever their parameters were, so "Sub
					// Main(args)" collapses to "Sub Main()". Types and namespaces show only the
					// keyword and the name.
					switch (tokenKey)
					{
						case "FunctionReservedWordToken":
							node.CollapsedText = String.Format("Function {0}()", name.Trim());
							break;
						case "PropertyReservedWordToken":
							node.CollapsedText = String.Format("Property {0}()", name.Trim());
							break;
						case "SubReservedWordToken":
							node.CollapsedText = String.Format("Sub {0}()", name.Trim());
							break;
						case "ClassReservedWordToken":
							node.CollapsedText = String.Format("Class {0}", name.Trim());
							break;
						case "InterfaceReservedWordToken":
							node.CollapsedText = String.Format("Interface {0}", name.Trim());
							break;
						case "EnumReservedWordToken":
							node.CollapsedText = String.Format("Enum {0}", name.Trim());
							break;
						case "StructureReservedWordToken":
							node.CollapsedText = String.Format("Structure {0}", name.Trim());
							break;
						case "ModuleReservedWordToken":
							node.CollapsedText = String.Format("Module {0}", name.Trim());
							break;
						case "NamespaceReservedWordToken":
							node.CollapsedText = String.Format("Namespace {0}", name.Trim());
							break;
					}
					break;

				case "RegionPreProcessorDirectiveStartToken":
					tokenText = String.Empty;

					// Joins the text of every token after the region start, up to the directive's
					// end token or the end of the document.
					while (++tokenIndex < tokens.Count)
					{
						if (tokens[tokenIndex].Key == "PreProcessorDirectiveEndToken")
							break;

						tokenText += tokens.Document.GetTokenText(tokens[tokenIndex]);
					}

					// Trims first, then removes one leading and one trailing double quote. For
					// example, #Region "Helpers" gathers ' "Helpers"', which trims to '"Helpers"'
					// and then becomes 'Helpers'. The final Trim also removes any spaces that were
					// inside the quotes.
					tokenText = tokenText.Trim();
					if (tokenText.StartsWith("\""))
						tokenText = tokenText.Substring(1);
					if (tokenText.EndsWith("\""))
						tokenText = tokenText.Substring(0, tokenText.Length - 1);
					// A caption that is empty after the quotes are stripped, such as #Region "",
					// collapses to "..." so the node never shows a blank label.
					if (tokenText.Length == 0)
						tokenText = "...";
					node.CollapsedText = tokenText.Trim();
					break;
			}
		}
	}
}
