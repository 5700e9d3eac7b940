// Stand-in for OSA (Optimized ScrollView Adapter, Com.TheFallenGames.OSA), as the game's adapters call
// it: a plain recycling list (and, with GridAdapter, a grid of cells per line). ResetItems(count) sets
// the item count; the adapter lays items out in its Content from the top (or the left), one line after
// another with ContentSpacing, and keeps views only for the items whose line meets the Viewport: an
// item coming into view gets a views holder from the recycle bin or CreateViewsHolder, is placed and
// passed to UpdateViewsHolder; one leaving view goes through OnBeforeRecycleOrDisableViewsHolder, is
// deactivated and binned. An item's size along the scroll axis is read from its root after the update,
// so ScheduleComputeVisibilityTwinPass lays out again with the new sizes. Scrolling moves the Content
// (SetNormalizedPosition, ScrollTo, SmoothScrollTo over unscaled time).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Com.TheFallenGames.OSA.Core
{
    public abstract class AbstractViewsHolder
    {
        public RectTransform root;
        public int ItemIndex;

        /// <summary>Instantiates the prefab under parent as this holder's root.</summary>
        public virtual void Init(RectTransform rootPrefab, RectTransform parent, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
        {
            var go = UnityEngine.Object.Instantiate(rootPrefab.gameObject, parent, false);
            root = go.transform as RectTransform;
            ItemIndex = itemIndex;
            if (activateRootGameObject) go.SetActive(true);
            if (callCollectViews) CollectViews();
        }

        public virtual void CollectViews() { }
    }

    public class BaseItemViewsHolder : AbstractViewsHolder { }

    [Serializable]
    public class BaseParams
    {
        public enum OrientationEnum { VERTICAL, HORIZONTAL }
        public RectTransform Content, Viewport;
        public OrientationEnum Orientation = OrientationEnum.VERTICAL;
        public float ContentSpacing;
        public float DefaultItemSize = 100;
        public bool IsHorizontal => Orientation == OrientationEnum.HORIZONTAL;
    }

    public abstract class OSA<TParams, TItemViewsHolder> : MonoBehaviour
        where TParams : BaseParams where TItemViewsHolder : BaseItemViewsHolder
    {
        [SerializeField] protected TParams _Params = (TParams)Activator.CreateInstance(typeof(TParams), true);
        protected List<TItemViewsHolder> _VisibleItems = new List<TItemViewsHolder>();
        protected int _VisibleItemsCount => _VisibleItems.Count;
        readonly Stack<TItemViewsHolder> recycleBin = new Stack<TItemViewsHolder>();
        readonly List<float> sizes = new List<float>();
        int itemsCount;
        float offset;
        bool twinPassScheduled;
        // A smooth scroll in progress.
        float smoothFrom, smoothTo, smoothDuration, smoothElapsed = -1;
        Func<float, bool> smoothProgress;
        Action smoothDone;

        public TParams Parameters => _Params;
        public bool IsInitialized { get; private set; }
        public int VisibleItemsCount => _VisibleItems.Count;

        protected virtual int ItemsPerLine => 1;
        protected virtual float DefaultSize => _Params.DefaultItemSize;
        protected virtual float CrossSize => _Params.DefaultItemSize;

        protected virtual void Start() => Init();

        public virtual void Init()
        {
            if (IsInitialized) return;
            if (_Params.Viewport == null) _Params.Viewport = transform as RectTransform;
            IsInitialized = true;
            OnInitialized();
        }

        protected virtual void OnInitialized() { }
        protected abstract TItemViewsHolder CreateViewsHolder(int itemIndex);
        protected abstract void UpdateViewsHolder(TItemViewsHolder newOrRecycled);
        protected virtual void OnBeforeRecycleOrDisableViewsHolder(TItemViewsHolder inRecycleBinOrVisible, int newItemIndex) { }

        public int GetItemsCount() => itemsCount;

        /// <summary>Stand-in only: the views holder shown for an item, or null when it is out of view.</summary>
        public TItemViewsHolder GetItemViewsHolderIfVisible(int itemIndex) => _VisibleItems.Find(v => v.ItemIndex == itemIndex);

        /// <summary>Sets the number of items and shows those in view again from their data.</summary>
        public virtual void ResetItems(int count, bool contentPanEndEdgeStationary = false, bool keepVelocity = false)
        {
            // Both flags are ignored in this stub: the offset is only clamped to the new content
            // size, so nothing holds the end edge still and there is no velocity to keep. OSA uses
            // contentPanEndEdgeStationary to keep the end edge in place and keepVelocity to let
            // inertia carry on.
            if (!IsInitialized) Init();
            foreach (var vh in _VisibleItems.ToArray()) Recycle(vh);
            _VisibleItems.Clear();
            itemsCount = Math.Max(0, count);
            sizes.Clear();
            for (int i = 0; i < itemsCount; i++) sizes.Add(DefaultSize);
            offset = Mathf.Clamp(offset, 0, MaxOffset());
            ComputeVisibility();
        }

        /// <summary>
        /// This stub calls ResetItems again with the current count and drops both flags, so every
        /// visible holder is recycled and bound again. OSA's Refresh honours
        /// contentPanEndEdgeStationary and keepVelocity.
        /// </summary>
        public virtual void Refresh(bool contentPanEndEdgeStationary = false, bool keepVelocity = false) => ResetItems(itemsCount);

        /// <summary>
        /// preferContentEndEdge is ignored in this stub. ComputeVisibility clears the flag at the
        /// start of each pass, so only a call made during UpdateViewsHolder within that pass causes
        /// the second layout pass.
        /// </summary>
        public virtual void ScheduleComputeVisibilityTwinPass(bool preferContentEndEdge = false) => twinPassScheduled = true;

        float ViewSize => _Params.Viewport == null ? 0 : _Params.IsHorizontal ? _Params.Viewport.rect.width : _Params.Viewport.rect.height;
        int Lines => (itemsCount + ItemsPerLine - 1) / ItemsPerLine;

        float LineSize(int line)
        {
            float s = 0;
            for (int i = line * ItemsPerLine; i < Math.Min(itemsCount, (line + 1) * ItemsPerLine); i++) s = Math.Max(s, sizes[i]);
            return s;
        }

        float LineStart(int line)
        {
            float p = 0;
            for (int l = 0; l < line; l++) p += LineSize(l) + _Params.ContentSpacing;
            return p;
        }

        float ContentSize() => Lines == 0 ? 0 : LineStart(Lines - 1) + LineSize(Lines - 1);
        float MaxOffset() => Math.Max(0, ContentSize() - ViewSize);

        public float GetNormalizedPosition() => MaxOffset() <= 0 ? 1 : 1 - offset / MaxOffset();

        /// <summary>1 shows the start (top or left), 0 the end, as the engine's ScrollRect counts vertically.</summary>
        public virtual void SetNormalizedPosition(double normalizedPosition)
        {
            offset = (float)(1 - Mathf.Clamp01((float)normalizedPosition)) * MaxOffset();
            ComputeVisibility();
        }

        float OffsetFor(int itemIndex, float normalizedOffsetFromViewportStart, float normalizedPositionOfItemPivotToUse)
        {
            int line = Mathf.Clamp(itemIndex, 0, Math.Max(0, itemsCount - 1)) / ItemsPerLine;
            float o = LineStart(line) + normalizedPositionOfItemPivotToUse * LineSize(line) - normalizedOffsetFromViewportStart * ViewSize;
            return Mathf.Clamp(o, 0, MaxOffset());
        }

        public virtual void ScrollTo(int itemIndex, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f)
        {
            offset = OffsetFor(itemIndex, normalizedOffsetFromViewportStart, normalizedPositionOfItemPivotToUse);
            ComputeVisibility();
        }

        /// <summary>Scrolls to the item over duration seconds; false when another smooth scroll runs and may not be overridden.</summary>
        public virtual bool SmoothScrollTo(int itemIndex, float duration, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f,
            Func<float, bool> onProgress = null, Action onDone = null, bool overrideCurrentScrollingAnimation = false)
        {
            if (smoothElapsed >= 0 && !overrideCurrentScrollingAnimation) return false;
            smoothFrom = offset;
            smoothTo = OffsetFor(itemIndex, normalizedOffsetFromViewportStart, normalizedPositionOfItemPivotToUse);
            smoothDuration = duration;
            smoothElapsed = 0;
            smoothProgress = onProgress;
            smoothDone = onDone;
            return true;
        }

        /// <summary>
        /// Only the smooth scroll is animated in this stub. There is no drag, inertia or scrollbar,
        /// so the Content moves only through ResetItems, SetNormalizedPosition, ScrollTo and
        /// SmoothScrollTo, while OSA also scrolls when the user drags.
        /// </summary>
        protected virtual void Update()
        {
            if (smoothElapsed < 0) return;
            smoothElapsed += Time.unscaledDeltaTime;
            float t = smoothDuration <= 0 ? 1 : Mathf.Clamp01(smoothElapsed / smoothDuration);
            offset = Mathf.Lerp(smoothFrom, smoothTo, t);
            ComputeVisibility();
            bool goOn = smoothProgress == null || smoothProgress(t);
            if (t >= 1 || !goOn)
            {
                smoothElapsed = -1;
                var done = smoothDone;
                smoothDone = null;
                done?.Invoke();
            }
        }

        void Recycle(TItemViewsHolder vh)
        {
            OnBeforeRecycleOrDisableViewsHolder(vh, -1);
            vh.root.gameObject.SetActive(false);
            recycleBin.Push(vh);
        }

        void ComputeVisibility()
        {
            for (int pass = 0; pass < 2; pass++)
            {
                twinPassScheduled = false;
                float view = ViewSize;
                var wanted = new HashSet<int>();
                for (int line = 0, n = Lines; line < n; line++)
                {
                    float start = LineStart(line), end = start + LineSize(line);
                    if (end <= offset || start >= offset + view) continue;
                    for (int i = line * ItemsPerLine; i < Math.Min(itemsCount, (line + 1) * ItemsPerLine); i++) wanted.Add(i);
                }
                foreach (var vh in _VisibleItems.ToArray())
                    if (!wanted.Contains(vh.ItemIndex)) { _VisibleItems.Remove(vh); Recycle(vh); }
                var shown = new HashSet<int>();
                foreach (var vh in _VisibleItems) shown.Add(vh.ItemIndex);
                var added = new List<int>(wanted);
                added.Sort();
                foreach (int i in added)
                {
                    if (shown.Contains(i)) continue;
                    TItemViewsHolder vh;
                    if (recycleBin.Count > 0) { vh = recycleBin.Pop(); vh.ItemIndex = i; vh.root.gameObject.SetActive(true); }
                    else vh = CreateViewsHolder(i);
                    _VisibleItems.Add(vh);
                    Place(vh);
                    UpdateViewsHolder(vh);
                    sizes[i] = _Params.IsHorizontal ? vh.root.rect.width : vh.root.rect.height;
                }
                _VisibleItems.Sort((a, b) => a.ItemIndex.CompareTo(b.ItemIndex));
                foreach (var vh in _VisibleItems) Place(vh);
                Pan();
                if (!twinPassScheduled) break;
            }
        }

        /// <summary>Top-left anchored: along the axis at its line's start, across at its column.</summary>
        void Place(TItemViewsHolder vh)
        {
            var rt = vh.root;
            rt.anchorMin = rt.anchorMax = new Vector2(0, 1);
            rt.pivot = new Vector2(0, 1);
            int line = vh.ItemIndex / ItemsPerLine, col = vh.ItemIndex % ItemsPerLine;
            float along = LineStart(line), across = col * (CrossSize + _Params.ContentSpacing);
            rt.anchoredPosition = _Params.IsHorizontal ? new Vector2(along, -across) : new Vector2(across, -along);
        }

        void Pan()
        {
            var content = _Params.Content;
            if (content == null) return;
            if (_Params.IsHorizontal) { content.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, ContentSize()); content.anchoredPosition = new Vector2(-offset, content.anchoredPosition.y); }
            else { content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, ContentSize()); content.anchoredPosition = new Vector2(content.anchoredPosition.x, offset); }
        }
    }
}

namespace Com.TheFallenGames.OSA.CustomParams
{
    [Serializable]
    public class BaseParamsWithPrefab : Core.BaseParams
    {
        public RectTransform ItemPrefab;
    }
}

namespace Com.TheFallenGames.OSA.DataHelpers
{
    /// <summary>A list whose changes reset the adapter's items to its count.</summary>
    public class SimpleDataHelper<T>
    {
        readonly Action<int> resetItems;
        public readonly List<T> List = new List<T>();
        public SimpleDataHelper(Action<int> resetItems) { this.resetItems = resetItems; }
        public int Count => List.Count;
        public T this[int index] => List[index];
        public void ResetItems(IEnumerable<T> items) { List.Clear(); List.AddRange(items); resetItems(List.Count); }
    }
}

namespace Com.TheFallenGames.OSA.CustomAdapters.GridView
{
    using Core;

    [Serializable]
    public class GridParams : BaseParams
    {
        public RectTransform CellPrefab;
        public int CellsPerLine = 3;
    }

    public class CellViewsHolder : BaseItemViewsHolder
    {
        /// <summary>The cell's views (its root here).</summary>
        public RectTransform views;
        public override void CollectViews() { base.CollectViews(); views = root; }
    }

    /// <summary>The grid: CellsPerLine cells per line, each line as high as its tallest cell.</summary>
    public abstract class GridAdapter<TParams, TCellVH> : OSA<TParams, TCellVH>
        where TParams : GridParams where TCellVH : CellViewsHolder, new()
    {
        protected override int ItemsPerLine => Math.Max(1, _Params.CellsPerLine);
        protected override float DefaultSize => _Params.CellPrefab == null ? _Params.DefaultItemSize : _Params.IsHorizontal ? _Params.CellPrefab.rect.width : _Params.CellPrefab.rect.height;
        protected override float CrossSize => _Params.CellPrefab == null ? _Params.DefaultItemSize : _Params.IsHorizontal ? _Params.CellPrefab.rect.height : _Params.CellPrefab.rect.width;

        protected sealed override TCellVH CreateViewsHolder(int itemIndex)
        {
            var vh = new TCellVH();
            vh.Init(_Params.CellPrefab, _Params.Content, itemIndex);
            return vh;
        }

        protected sealed override void UpdateViewsHolder(TCellVH newOrRecycled) => UpdateCellViewsHolder(newOrRecycled);
        protected abstract void UpdateCellViewsHolder(TCellVH viewsHolder);

        protected sealed override void OnBeforeRecycleOrDisableViewsHolder(TCellVH inRecycleBinOrVisible, int newItemIndex)
        {
            base.OnBeforeRecycleOrDisableViewsHolder(inRecycleBinOrVisible, newItemIndex);
            OnBeforeRecycleOrDisableCellViewsHolder(inRecycleBinOrVisible, newItemIndex);
        }

        protected virtual void OnBeforeRecycleOrDisableCellViewsHolder(TCellVH viewsHolder, int newItemIndex) { }
    }
}
