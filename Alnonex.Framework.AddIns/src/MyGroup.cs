/*
 * Holds a named group's list of grids and finds one of them by name.
 */
using System.Collections.Generic;

namespace Alnonex.Framework.AddIns
{
    class MyGroup
    {
        private List<MyGrid> gridList;

        public MyGroup()
        {
            gridList = new List<MyGrid>();
        }

        private string groupName;


        /// <summary>
        /// Linear scan returning the first grid whose GridName equals name by ordinal comparison,
        /// or null when there is none or the list is empty.
        /// </summary>
        public MyGrid findGridByName(string name)
        {
            MyGrid grd = null;
            foreach (MyGrid mygrid in gridList)
            {
                if (mygrid.GridName == name)
                {
                    grd = mygrid;
                    break;;
                }
            }
            return grd;
        }

        public List<MyGrid> GridList
        {
            get { return gridList; }
            set { gridList = value; }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
    }
}
