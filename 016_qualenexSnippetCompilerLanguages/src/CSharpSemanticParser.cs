/*
 * Tells the editor where C# code folds and what folded regions show. Curly braces, multi-line
 * comments, XML comments and region directives each open and close nodes that share a key.
 * PostParse collapses all regions after a full parse. SetOutliningNodeCollapsedText labels
 * comments with a fixed marker and regions with their caption text.
 */
using System;
using ActiproSoftware.SyntaxEditor;

namespace qualenex.SnippetCompiler.Languages
{
	public class CSharpSemanticParser : SemanticDefaultParser
	{
		public CSharpSemanticParser() : base()
		{
		}

		public override AutomaticOutliningSupportType AutomaticOutliningSupportType
		{
			get { return AutomaticOutliningSupportType.TokenBased; }
		}

		public override void GetTokenOutliningAction(TokenStream tokenStream, 
			ref string outliningKey, ref OutliningNodeAction tokenAction)
		{
			Token token = tokenStream.Peek();
			switch (token.Key)
			{
				// Every brace pair becomes a node, so namespaces, types, methods and statement
				// blocks all fold the same way under one key.
				case "OpenCurlyBraceToken":
					outliningKey = "CodeBlock";
					tokenAction = OutliningNodeAction.Start;
					break;

				case "CloseCurlyBraceToken":
					outliningKey = "CodeBlock";
					tokenAction = OutliningNodeAction.End;
					break;

				case "MultiLineCommentStartToken":
					outliningKey = "MultiLineComment";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "MultiLineCommentEndToken":
					outliningKey = "MultiLineComment";
					tokenAction = OutliningNodeAction.End;
					break;

				case "XMLCommentStartToken":
					outliningKey = "XMLComment";
					tokenAction = OutliningNodeAction.Start;
					break;
				case "XMLCommentEndToken":
					outliningKey = "XMLComment";
					tokenAction = OutliningNodeAction.End;
					break;

				// Region nodes use the key that PostParse collapses by name.
				case "RegionPreProcessorDirectiveStartToken":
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
		/// Only a parse carrying ParseFromScratch collapses regions, so later edits keep whatever
		/// regions the user has expanded.
		/// </summary>
		public override void PostParse(Document document, DocumentModification modification)
		{
			if (modification.HasFlag(DocumentModificationFlags.ParseFromScratch))
			{
				document.Outlining.RootNode.CollapseDescendants("RegionPreProcessorDirective");
			}
		}

		/// <summary>
		/// The token at the node's start offset picks the label. Brace blocks match no case and
		/// keep their existing CollapsedText.
		/// </summary>
		public override void SetOutliningNodeCollapsedText(OutliningNode node)
		{
			TokenCollection tokens = node.Document.Tokens;
			int tokenIndex = tokens.IndexOf(node.StartOffset);
			string tokenText;

			switch (tokens[tokenIndex].Key)
			{
				case "MultiLineCommentStartToken":
				case "XMLCommentStartToken":
					node.CollapsedText = "/**/";
					break;
				case "RegionPreProcessorDirectiveStartToken":
					tokenText = String.Empty;

					// Joins the token texts after "#region" up to the directive's end token, then
					// trims them. "#region Helpers" collapses to "Helpers", and quotes are not
					// stripped as they are in the VB parser.
					while (++tokenIndex < tokens.Count)
					{
						if (tokens[tokenIndex].Key == "PreProcessorDirectiveEndToken")
							break;

						tokenText += tokens.Document.GetTokenText(tokens[tokenIndex]);
					}

					node.CollapsedText = tokenText.Trim();

					break;
			}
		}
	}
}
