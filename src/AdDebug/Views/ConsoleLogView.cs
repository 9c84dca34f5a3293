/*
 * Shows log lines as a linked list of Text elements, with the newest at the front. New entries
 * clone the front Text into the layout group until the subclass's cap is reached; after that, the
 * oldest Text moves to the front and is overwritten. SetLayoutGroup must be called before any
 * cloning. The list needs at least one Text, because an empty list takes no entries.
 */
using System.Collections.Generic;
using UnityEngine.UI;

namespace Evmera.AdDebug.Views
{
    internal abstract class ConsoleLogView : BaseDebugView
    {
        private VerticalLayoutGroup layoutGroup;
        protected LinkedList<Text> LogTexts;

        public abstract int GetMaxEntries();

        protected ConsoleLogView ()
        {
            LogTexts = new LinkedList<Text>();
        }

        public void SetLayoutGroup(VerticalLayoutGroup logLayoutGroup)
        {
            this.layoutGroup = logLayoutGroup;
        }

        public virtual void AddEntries(string[] entries)
        {
            for (int index = 0;
                index < entries.Length;
                index++)
            {
                // At the cap, no object is created. For example, with a cap of six and six lines,
                // the last node moves to the front and takes the entry, and the count stays at
                // six.
                if (this.LogTexts.Count >= this.GetMaxEntries ())
                {
                    SetNodeText (this.RecycleLastNode (), entries[index]);
                }
                else if (!this.IsEmpty ())
                {
                    // The clone copies the newest line's look, and its text is overwritten on the
                    // next line.
                    Text text = Instantiate (this.LogTexts.First.Value, this.layoutGroup.transform);
                    this.LogTexts.AddFirst (text);
                    SetNodeText (this.LogTexts.First, entries[index]);
                }
            }
            this.TrimEntries ();
        }

        public virtual void AddEntry(string entry)
        {
            if (this.IsEmpty ())
                return;

            // Appends to the newest line's text instead of adding a line, and does nothing while
            // the list is empty.
            SetNodeText (this.LogTexts.First, this.LogTexts.First.Value.text + entry);
            this.TrimEntries ();
        }

        protected virtual void TrimEntries()
        {
        }

        protected static void SetNodeText(LinkedListNode<Text> currentLogItem, string text)
        {
            currentLogItem.Value.text = text;
        }

        private LinkedListNode<Text> RecycleLastNode()
        {
            LinkedListNode<Text> currentLogItem = this.LogTexts.Last;
            this.LogTexts.RemoveLast ();
            this.LogTexts.AddFirst (currentLogItem);
            return currentLogItem;
        }

        /// <summary>
        /// A null list is recreated first, so callers never see null.
        /// </summary>
        protected bool IsEmpty()
        {
            if (this.LogTexts == null)
                this.LogTexts = new LinkedList<Text>();
            return this.LogTexts.Count == 0;
        }
    }
}
