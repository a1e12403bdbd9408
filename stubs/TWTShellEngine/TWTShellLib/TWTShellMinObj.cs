// Stand-in for the TWTShellLib COM library of the legacy shell: the minimal shell object and the
// interfaces through which the program drives the module tree.
using System.Collections.Generic;

namespace TWTShellLib
{
    public interface ITWTShellMinObjAndEvSrc
    {
        object Number2Unknown(int number);
    }

    /// <summary>
    /// Hands objects between components as numbers: a control registers itself and gives out the
    /// number, Number2Unknown turns it back into the object.
    /// </summary>
    public class TWTShellMinObj : ITWTShellMinObjAndEvSrc
    {
        private static readonly List<object> m_Objects = new List<object>();

        internal static int Unknown2Number(object obj)
        {
            lock (m_Objects)
            {
                int i = m_Objects.IndexOf(obj);
                if (i < 0)
                {
                    m_Objects.Add(obj);
                    i = m_Objects.Count - 1;
                }
                return i + 1;
            }
        }

        public object Number2Unknown(int number)
        {
            lock (m_Objects)
                return number > 0 && number <= m_Objects.Count ? m_Objects[number - 1] : null;
        }
    }

    /// <summary>
    /// Filter of the module tree: when on, the next build shows only the added module files.
    /// </summary>
    public interface IModulesTreeCtrl
    {
        bool FILTER_On { get; }
        void FILTER_Clear();
        void FILTER_Add(string fileName);
        bool ExpandAllItemsBeforeBuild { get; set; }
    }

    /// <summary>
    /// Walks the scanned module tree: items are numbers, 0 ends a walk.
    /// </summary>
    public interface IModulesTreeScan
    {
        int SCAN_GetRootItem();
        int SCAN_GetFirstChildItem(int item);
        int SCAN_GetNextSiblingItem(int item);
        void SCAN_GetItemInfo2(int item, ref string caption, ref bool isGroup, ref string fileName, out int itemData, out int moduleId);
    }
}
