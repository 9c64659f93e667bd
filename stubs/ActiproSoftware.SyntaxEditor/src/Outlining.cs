// Stand-in for ActiproSoftware.SyntaxEditor (the Snippet Compiler's editor control): outlining.
// In automatic mode the nodes are built from the tokens through the language's semantic parser
// (GetTokenOutliningAction pairs start and end tokens by key), labelled by it
// (SetOutliningNodeCollapsedText) and handed to its PostParse. A collapsed node shows its label in
// place of its text.
using System;
using System.Collections;

namespace ActiproSoftware.SyntaxEditor {

	public partial class SemanticParser {
		public virtual AutomaticOutliningSupportType AutomaticOutliningSupportType {
			get { return AutomaticOutliningSupportType.None; }
		}

		/// <summary>Called with the stream at each token; sets a key and Start or End for nodes.</summary>
		public virtual void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction) {
		}

		/// <summary>Called after the nodes are built, with the change that caused the parse.</summary>
		public virtual void PostParse(Document document, DocumentModification modification) {
		}

		public virtual void SetOutliningNodeCollapsedText(OutliningNode node) {
		}
	}

	public partial class SemanticDefaultParser : SemanticParser {
		public SemanticDefaultParser() {
		}
	}

	public partial class Outlining {
		private Document _document;
		private OutliningMode _mode = OutliningMode.Manual;
		private OutliningNode _root;
		internal bool Dirty;
		internal bool ScrollRequested;			// set when EnsureVisible expanded nodes
		internal DocumentModificationFlags PendingFlags;

		internal event EventHandler Changed;

		internal Outlining(Document document) {
			_document = document;
			_root = new OutliningNode(document, null, 0, 0);
		}

		/// <summary>Switching to Automatic parses the whole document again.</summary>
		public OutliningMode Mode {
			get { return _mode; }
			set {
				_mode = value;
				if (value == OutliningMode.Automatic) {
					Invalidate(DocumentModificationFlags.ParseFromScratch);
				}
			}
		}

		public OutliningNode RootNode {
			get {
				if (Dirty) {
					Parse();
				}
				return _root;
			}
		}

		public void Clear() {
			Dirty = false;
			_root = new OutliningNode(_document, null, 0, 0);
			OnChanged();
		}

		/// <summary>Expands the collapsed nodes that hide any part of the range.</summary>
		public void EnsureVisible(int startOffset, int endOffset) {
			bool changed = false;
			foreach (OutliningNode node in RootNode.AllNodes()) {
				if (! node.IsExpanded && node.StartOffset < Math.Max(endOffset, startOffset + 1) && startOffset < node.EndOffset
					&& ! (startOffset == endOffset && startOffset == node.StartOffset)) {
					node.IsExpanded = true;
					changed = true;
				}
			}
			if (changed) {
				ScrollRequested = true;
				OnChanged();
			}
		}

		internal void Invalidate(DocumentModificationFlags flags) {
			if (_mode == OutliningMode.Automatic) {
				Dirty = true;
				PendingFlags |= flags;
				OnChanged();
			}
		}

		/// <summary>Moves the nodes with a change of the text; an edit inside a node expands it.</summary>
		internal void Adjust(int offset, int deleted, int inserted) {
			foreach (OutliningNode node in _root.AllNodes()) {
				if (node.StartOffset < offset && offset < node.EndOffset) {
					node.IsExpanded = true;
				}
				int delta = inserted - deleted;
				node.StartOffset = IndicatorCollection.Shift(node.StartOffset, offset, deleted, delta);
				node.EndOffset = IndicatorCollection.Shift(node.EndOffset, offset, deleted, delta);
			}
		}

		/// <summary>Builds the nodes through the semantic parser, keeping collapsed ones collapsed.</summary>
		private void Parse() {
			Dirty = false;
			DocumentModification modification = new DocumentModification(DocumentModificationType.Replace, 0, "", "", PendingFlags);
			PendingFlags = DocumentModificationFlags.None;
			Hashtable collapsed = new Hashtable();
			foreach (OutliningNode node in _root.AllNodes()) {
				if (! node.IsExpanded) {
					collapsed[node.Key + "@" + node.StartOffset] = true;
				}
			}
			OutliningNode root = new OutliningNode(_document, null, 0, _document.Length);
			SemanticParser parser = _document.Language == null ? null : _document.Language.SemanticParser;
			if (parser != null && parser.AutomaticOutliningSupportType == AutomaticOutliningSupportType.TokenBased) {
				TokenCollection tokens = _document.Tokens;
				ArrayList open = new ArrayList();
				open.Add(root);
				for (int i = 0; i < tokens.Count; i ++) {
					string key = null;
					OutliningNodeAction action = OutliningNodeAction.None;
					parser.GetTokenOutliningAction(new TokenStream(tokens, i), ref key, ref action);
					if (action == OutliningNodeAction.Start) {
						open.Add(new OutliningNode(_document, key, tokens[i].StartOffset, tokens[i].EndOffset));
					}
					else if (action == OutliningNodeAction.End) {
						int match = open.Count - 1;
						while (match > 0 && ((OutliningNode) open[match]).Key != key) {
							match --;
						}
						if (match == 0) {
							continue;						// an end without a start
						}
						// starts left open above the match never close: their children move down
						for (int j = open.Count - 1; j > match; j --) {
							((OutliningNode) open[j - 1]).Children.AddRange(((OutliningNode) open[j]).Children);
							open.RemoveAt(j);
						}
						OutliningNode node = (OutliningNode) open[match];
						open.RemoveAt(match);
						node.EndOffset = tokens[i].EndOffset;
						OutliningNode parent = (OutliningNode) open[match - 1];
						node.Parent = parent;
						parent.Children.Add(node);
					}
				}
				for (int j = open.Count - 1; j > 0; j --) {
					((OutliningNode) open[j - 1]).Children.AddRange(((OutliningNode) open[j]).Children);
				}
				root.Sort();
			}
			_root = root;
			foreach (OutliningNode node in root.AllNodes()) {
				node.IsExpanded = ! collapsed.ContainsKey(node.Key + "@" + node.StartOffset);
				parser.SetOutliningNodeCollapsedText(node);
			}
			if (parser != null) {
				parser.PostParse(_document, modification);
			}
			OnChanged();
		}

		internal void OnChanged() {
			if (Changed != null) {
				Changed(this, EventArgs.Empty);
			}
		}
	}

	public partial class OutliningNode {
		private Document _document;
		internal string Key;
		internal int StartOffset_;
		internal int EndOffset_;
		internal bool IsExpanded = true;
		internal OutliningNode Parent;
		internal ArrayList Children = new ArrayList();
		private string _collapsedText = "...";

		internal OutliningNode(Document document, string key, int startOffset, int endOffset) {
			_document = document;
			Key = key;
			StartOffset_ = startOffset;
			EndOffset_ = endOffset;
		}

		public Document Document { get { return _document; } }
		public OutliningNode ParentNode { get { return Parent; } }
		public int StartOffset { get { return StartOffset_; } internal set { StartOffset_ = value; } }
		public int EndOffset { get { return EndOffset_; } internal set { EndOffset_ = value; } }
		public string CollapsedText { get { return _collapsedText; } set { _collapsedText = value; } }
		public int Count { get { return Children.Count; } }
		public OutliningNode this[int index] { get { return (OutliningNode) Children[index]; } }

		public bool Expanded {
			get { return IsExpanded; }
			set {
				IsExpanded = value;
				_document.Outlining.OnChanged();
			}
		}

		/// <summary>The innermost node below this one that holds the offset, or null.</summary>
		public OutliningNode FindNodeRecursive(int offset) {
			foreach (OutliningNode child in Children) {
				if (child.StartOffset <= offset && offset < child.EndOffset) {
					OutliningNode inner = child.FindNodeRecursive(offset);
					return inner != null ? inner : child;
				}
			}
			return null;
		}

		public void ToggleExpansion() {
			Expanded = ! Expanded;
		}

		public void CollapseDescendants() {
			SetDescendants(null, false);
		}

		public void CollapseDescendants(string key) {
			SetDescendants(key, false);
		}

		public void ExpandDescendants() {
			SetDescendants(null, true);
		}

		private void SetDescendants(string key, bool expanded) {
			foreach (OutliningNode node in AllNodes()) {
				if (key == null || node.Key == key) {
					node.IsExpanded = expanded;
				}
			}
			_document.Outlining.OnChanged();
		}

		/// <summary>Every node below this one, parents before children.</summary>
		internal ArrayList AllNodes() {
			ArrayList list = new ArrayList();
			foreach (OutliningNode child in Children) {
				list.Add(child);
				list.AddRange(child.AllNodes());
			}
			return list;
		}

		internal void Sort() {
			Children.Sort(new StartComparer());
			foreach (OutliningNode child in Children) {
				child.Parent = this;
				child.Sort();
			}
		}

		private class StartComparer : IComparer {
			public int Compare(object x, object y) {
				return ((OutliningNode) x).StartOffset - ((OutliningNode) y).StartOffset;
			}
		}
	}
}
