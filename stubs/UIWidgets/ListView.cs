// Stand-in for the UIWidgets list views (UIWidgets): ListViewBase, ListViewCustom<TComponent, TItem>,
// TileView<TComponent, TItem>, ListViewItem, IResizableItem and ObservableList<T>. A list view holds its data
// source (sorted by SortFunc when one is set) and keeps one item component per item: copies of its
// DefaultItem under Container, each given its Index and its data through SetData.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UIWidgets
{
    public class ObservableList<T> : List<T>
    {
        public ObservableList()
        {
        }

        public ObservableList(IEnumerable<T> items) : base(items)
        {
        }
    }

    public interface IResizableItem
    {
        GameObject[] ObjectsToResize { get; }
    }

    public class ListViewItem : UIBehaviour
    {
        /// <summary>Index of the item's data in its list view's DataSource.</summary>
        public int Index = -1;

        public Image Background;

        public UnityEvent onClick = new UnityEvent();
    }

    public class ListViewBase : UIBehaviour
    {
    }

    public class ListViewCustom<TComponent, TItem> : ListViewBase where TComponent : ListViewItem
    {
        /// <summary>The item template; it stays inactive and is copied for each item.</summary>
        public TComponent DefaultItem;

        /// <summary>Where item components are placed; the template's parent when not set.</summary>
        public Transform Container;

        public Func<IEnumerable<TItem>, IEnumerable<TItem>> SortFunc;

        private readonly List<TComponent> _components = new List<TComponent>();
        private ObservableList<TItem> _dataSource;
        private bool _isStarted;

        public ObservableList<TItem> DataSource
        {
            get
            {
                if (_dataSource == null)
                {
                    _dataSource = new ObservableList<TItem>();
                }
                return _dataSource;
            }
            set
            {
                SetNewItems(value);
            }
        }

        public virtual void Start()
        {
            if (_isStarted)
            {
                return;
            }
            _isStarted = true;

            if (DefaultItem != null)
            {
                DefaultItem.gameObject.SetActive(false);
            }
            UpdateItems();
        }

        public virtual int Add(TItem item)
        {
            DataSource.Add(item);
            UpdateItems();
            return DataSource.IndexOf(item);
        }

        public virtual int Remove(TItem item)
        {
            int index = DataSource.IndexOf(item);
            if (index >= 0)
            {
                DataSource.RemoveAt(index);
                UpdateItems();
            }
            return index;
        }

        public virtual void Clear()
        {
            DataSource.Clear();
            UpdateItems();
        }

        public int GetItemsCount()
        {
            return DataSource.Count;
        }

        /// <summary>Re-sorts the data source and refreshes every item component.</summary>
        public virtual void UpdateItems()
        {
            SetNewItems(DataSource);
        }

        /// <summary>Lays the items out again; there is no layout beyond the item components themselves.</summary>
        public virtual void Resize()
        {
            UpdateView();
        }

        protected virtual void SetNewItems(ObservableList<TItem> newItems)
        {
            IEnumerable<TItem> items = newItems ?? new ObservableList<TItem>();
            if (SortFunc != null)
            {
                items = SortFunc(items);
            }
            List<TItem> sorted = items.ToList();
            _dataSource = newItems ?? new ObservableList<TItem>();
            _dataSource.Clear();
            _dataSource.AddRange(sorted);
            UpdateView();
        }

        protected virtual void SetData(TComponent component, TItem item)
        {
        }

        private void UpdateView()
        {
            List<TItem> items = DataSource;
            while (_components.Count < items.Count && DefaultItem != null)
            {
                Transform parent = Container != null ? Container : DefaultItem.transform.parent;
                TComponent component = Instantiate(DefaultItem, parent);
                component.gameObject.name = DefaultItem.gameObject.name + " " + _components.Count;
                _components.Add(component);
            }

            for (int i = 0; i < _components.Count; i++)
            {
                TComponent component = _components[i];
                bool used = i < items.Count;
                component.gameObject.SetActive(used);
                if (used)
                {
                    component.Index = i;
                    SetData(component, items[i]);
                }
            }
        }
    }

    /// <summary>A list view laid out as a grid of tiles.</summary>
    public class TileView<TComponent, TItem> : ListViewCustom<TComponent, TItem> where TComponent : ListViewItem
    {
    }
}
