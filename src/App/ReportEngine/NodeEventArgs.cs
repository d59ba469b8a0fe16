/*
 * Event data carrying the element group that was selected in the products tree, returned by
 * GetNode.
 */
using App.Reports;
using System;

namespace App.ReportEngine
{
    public class NodeEventArgs : EventArgs
    {
        private readonly ElementGroup node;

        public ElementGroup GetNode() => this.node;

        public NodeEventArgs(ElementGroup node)
        {
            this.node = node;
        }
    }
}
