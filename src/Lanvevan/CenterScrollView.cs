using UnityEngine;
using System;
using Com.TheFallenGames.OSA.Core;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.DataHelpers;
using static DrareRia.OptimizedScrollView;


namespace Lanvevan
{
    public class CenterScrollView : Com.TheFallenGames.OSA.Core.OSA<MyParams, MyItemViewsHolder>
    {
        public IDataSource DataSource;
        public event Action<int> OnSelect;
        /// <summary>
        /// Starts at 1, so OnSelect does not fire when the first centred item is index 1.
        /// </summary>
        int selectedValue = 1;
        private int cellCount = -1;
        /// <summary>
        /// Tracks holders that currently have a data node, so RemoveNode is called once for each
        /// SetupNode.
        /// </summary>
        HashSet<BaseItemViewsHolder> viewsHodlerHashSet_ = new HashSet<BaseItemViewsHolder>();
        protected override void OnInitialized()
        {
            base.OnInitialized();
            DataSource?.OnInitialized();
        }



        // Helper that both the Adapter and the Recycler use to create a new views holder when needed
        protected override MyItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new MyItemViewsHolder();

            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }

        // This is where the actual updating of the views happens
        protected override void UpdateViewsHolder(MyItemViewsHolder newOrRecycled)
        {
            // Data nodes are numbered from 1, one more than the adapter's item index.
            if (DataSource.SetupNode(newOrRecycled.root, newOrRecycled.ItemIndex + 1))
            {
                // A true return means the node's size may have changed, so the layout is
                // recomputed.
                ScheduleComputeVisibilityTwinPass(false);
            }
            viewsHodlerHashSet_.Add(newOrRecycled);
        }

        protected override void OnBeforeRecycleOrDisableViewsHolder(
         MyItemViewsHolder inRecycleBinOrVisible,
         int newItemIndex)
        {
            base.OnBeforeRecycleOrDisableViewsHolder(inRecycleBinOrVisible, newItemIndex);

            if (viewsHodlerHashSet_.Remove(inRecycleBinOrVisible))
            {
                DataSource.RemoveNode(inRecycleBinOrVisible.root);
            }
        }

        protected override void Update()
        {
            base.Update();
            if (!IsInitialized)
            {
                return;
            }
            if (this._VisibleItemsCount == 0)
            {
                return;
            }
            // The middle visible item counts as selected; with an even count the lower-middle one
            // is picked, e.g. four visible gives index 2.
            var index = _VisibleItemsCount / 2;
            MyItemViewsHolder itemViewsHolder = _VisibleItems[index];
            var lastValue = selectedValue;
            selectedValue = itemViewsHolder.ItemIndex;
            itemViewsHolder.canvasGroup.alpha = _Params.selectedAlpha;
            for (int i = 0; i < _VisibleItemsCount; ++i)
            {
                if (i != index)
                    _VisibleItems[i].canvasGroup.alpha = _Params.nonSelectedAlpha;
            }
            // Fires only when the centred item changes, not every frame.
            if (lastValue != selectedValue)
            {
                OnSelect?.Invoke(selectedValue);
            }
        }
    }

    // These are the params with which we can customize the behaviour of the scrollview.
    [Serializable]
    public class MyParams : Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab
    {
        public float selectedAlpha;
        public float nonSelectedAlpha;
    }

    // The MyItemViewsHolder holds reference to the view, 
    // and more importantly, to the visual element.
    public class MyItemViewsHolder : Com.TheFallenGames.OSA.Core.BaseItemViewsHolder
    {
        // Cache the views/components here
        public CanvasGroup canvasGroup;

        // The CollectViews() method is called only once for each item's ViewsHolder.
        public override void CollectViews()
        {
            base.CollectViews();

            canvasGroup = root.GetComponent<CanvasGroup>();
        }
    }
}
