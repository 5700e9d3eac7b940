/*
 * Connects an OSA grid view to an outside data source. The grid calls back when a cell is bound to
 * an item and when a cell is about to be recycled or disabled. Each of these calls is passed on to
 * DataSource together with the cell's views transform.
 */
using Com.TheFallenGames.OSA.CustomAdapters.GridView;
using System.Collections.Generic;
using UnityEngine;

namespace DrareRia
{
    public class BaseCellViewsHolder : CellViewsHolder { }

    [DisallowMultipleComponent]
    public class GridOSA : GridAdapter<GridParams, BaseCellViewsHolder>
    {
        private readonly HashSet<BaseCellViewsHolder> viewsHodlerHashSet_ = new HashSet<BaseCellViewsHolder>();

        public IDataSource DataSource;

        public interface IDataSource
        {
            void OnInitialized();
            bool SetupNode(RectTransform transform, int index);
            void RemoveNode(RectTransform transform);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            DataSource?.OnInitialized();
        }

        protected override void UpdateCellViewsHolder(BaseCellViewsHolder viewsHolder)
        {
            // Item indices reach the data source one-based, so item 0 is set up as 1; a true
            // return from SetupNode schedules OSA's twin visibility pass.
            if (DataSource.SetupNode(viewsHolder.views, viewsHolder.ItemIndex + 1))
            {
                ScheduleComputeVisibilityTwinPass();
            }
            viewsHodlerHashSet_.Add(viewsHolder);
        }

        protected override void OnBeforeRecycleOrDisableCellViewsHolder(BaseCellViewsHolder viewsHolder, int newItemIndex)
        {
            base.OnBeforeRecycleOrDisableCellViewsHolder(viewsHolder, newItemIndex);
            // The set records which holders were handed to SetupNode, so RemoveNode runs only for
            // a holder bound since its last removal, and at most once per binding.
            if (viewsHodlerHashSet_.Remove(viewsHolder))
            {
                DataSource.RemoveNode(viewsHolder.views);
            }
        }
    }
}
