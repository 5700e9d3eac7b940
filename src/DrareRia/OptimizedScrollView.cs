/*
 * Connects an OSA list view to an outside data source. Views holders are built from the item
 * prefab under the content object. Binding each holder, and recycling or disabling it, are
 * reported to DataSource with the holder's root transform.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using UnityEngine;

namespace DrareRia
{
    [DisallowMultipleComponent]
    public class OptimizedScrollView : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        private readonly HashSet<BaseItemViewsHolder> viewsHodlerHashSet_ = new HashSet<BaseItemViewsHolder>();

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

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new BaseItemViewsHolder();
            // Init receives the prefab, the content parent and the item index for the new holder.
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // Indices reach the data source one-based, so item 0 is set up as 1; a true return
            // schedules OSA's twin visibility pass.
            if (DataSource.SetupNode(newOrRecycled.root, newOrRecycled.ItemIndex + 1))
            {
                ScheduleComputeVisibilityTwinPass();
            }
            viewsHodlerHashSet_.Add(newOrRecycled);
        }

        protected override void OnBeforeRecycleOrDisableViewsHolder(BaseItemViewsHolder inRecycleBinOrVisible, int newItemIndex)
        {
            base.OnBeforeRecycleOrDisableViewsHolder(inRecycleBinOrVisible, newItemIndex);
            // Only holders bound through UpdateViewsHolder are reported, so a holder that is
            // recycled twice or never bound triggers no RemoveNode.
            if (viewsHodlerHashSet_.Remove(inRecycleBinOrVisible))
            {
                DataSource.RemoveNode(inRecycleBinOrVisible.root);
            }
        }
    }
}
