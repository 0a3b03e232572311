// Stand-in for the Android platform: widgets, adapters, tabs and toasts (Android.Widget).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Device;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
	public enum LayoutRules
	{
		RightOf = 1, Above = 2, Below = 3, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12,
		CenterInParent = 13
	}

	public class TextView : View
	{
		string text = string.Empty;

		public TextView(Context context) : base(context)
		{
		}

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; }
		}
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context)
		{
		}
	}

	public class ImageView : View
	{
		internal string image;
		internal Bitmap bitmap;

		public ImageView(Context context) : base(context)
		{
		}

		public sealed class ScaleType
		{
			public static readonly ScaleType Center = new ScaleType(), CenterCrop = new ScaleType(), FitXy = new ScaleType();
		}

		public int ImageAlpha { get; private set; } = 255;

		public void SetAlpha(int alpha) { ImageAlpha = alpha; }
		public void SetScaleType(ScaleType scaleType) { }
		public void SetImageBitmap(Bitmap bm) { bitmap = bm; image = null; }

		public void SetImageResource(int resId)
		{
			bitmap = null;
			image = resId == 0 ? null : Context.Resources.GetDrawable(resId).name;
		}
	}

	public class FrameLayout : ViewGroup
	{
		internal Activity owner;

		public FrameLayout(Context context) : base(context)
		{
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context)
		{
		}

		public new class LayoutParams : MarginLayoutParams
		{
			internal readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();

			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public void AddRule(LayoutRules verb) { rules[verb] = -1; }
			public void AddRule(LayoutRules verb, int anchor) { rules[verb] = anchor; }
		}
	}

	public interface IListAdapter
	{
		int Count { get; }
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		public abstract int Count { get; }
		public virtual long GetItemId(int position) { return position; }
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public void NotifyDataSetChanged() { if (Droid.Current != null) Droid.Current.RequestLayout(); }
	}

	//copies the list it is given, as Xamarin's ArrayAdapter<T> does
	public class ArrayAdapter<T> : BaseAdapter
	{
		readonly List<T> items;

		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
		{
			Context = context;
			items = new List<T>(objects);
		}

		public Context Context { get; }
		public override int Count { get { return items.Count; } }
		public virtual T GetItem(int position) { return items[position]; }
		public void Insert(T item, int index) { items.Insert(index, item); NotifyDataSetChanged(); }

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return new TextView(Context) { Id = Android.Resource.Id.Text1, Text = Convert.ToString(items[position]) };
		}
	}

	public class ListView : ViewGroup
	{
		IListAdapter adapter;

		public ListView(Context context) : base(context)
		{
		}

		public IListAdapter Adapter
		{
			get { return adapter; }
			set { adapter = value; RequestLayout(); }
		}

		//a tap on row `position`: the activity's OnListItemClick with the row view its adapter made
		internal void PerformItemClick(View row, int position)
		{
			var list = Context as ListActivity;
			if (list != null && list.ListView == this)
				list.ListItemClick(this, row, position, adapter.GetItemId(position));
		}
	}

	public class TabWidget : LinearLayout
	{
		public TabWidget(Context context) : base(context)
		{
		}
	}

	public class TabHost : FrameLayout
	{
		public interface IOnTabChangeListener
		{
			void OnTabChanged(string tabId);
		}

		public class TabSpec : Java.Lang.Object
		{
			internal string tag, label;
			internal Drawable icon;
			internal Intent content;
			internal Activity activity;
			internal View indicator;

			public TabSpec SetIndicator(string label, Drawable icon) { this.label = label; this.icon = icon; return this; }
			public TabSpec SetContent(Intent intent) { content = intent; return this; }
		}

		internal readonly List<TabSpec> specs = new List<TabSpec>();
		TabActivity tabOwner;
		IOnTabChangeListener listener;
		int current = -1;

		public TabHost(Context context) : base(context)
		{
		}

		public TabWidget TabWidget { get; private set; }
		public FrameLayout TabContentView { get; private set; }

		internal void Setup(TabActivity activity)
		{
			tabOwner = activity;
			TabWidget = FindViewById(Android.Resource.Id.Tabs) as TabWidget;
			if (TabWidget == null)
				throw new Java.Lang.RuntimeException("Your TabHost must have a TabWidget whose id attribute is 'android.R.id.tabs'");
			TabContentView = FindViewById(Android.Resource.Id.TabContent) as FrameLayout;
			if (TabContentView == null)
				throw new Java.Lang.RuntimeException("Your TabHost must have a FrameLayout whose id attribute is 'android.R.id.tabcontent'");
		}

		internal Activity CurrentChild { get { return current < 0 ? null : specs[current].activity; } }

		internal IEnumerable<Activity> Children
		{
			get
			{
				foreach (var s in specs)
				{
					if (s.activity != null)
						yield return s.activity;
				}
			}
		}

		public TabSpec NewTabSpec(string tag) { return new TabSpec { tag = tag }; }
		public void SetOnTabChangedListener(IOnTabChangeListener l) { listener = l; }

		public void AddTab(TabSpec spec)
		{
			if (spec.content == null)
				throw new ArgumentException("you must specify a way to create the tab content");
			spec.indicator = new View(Context) { LayoutParameters = new LayoutParams(LayoutParams.WrapContent, LayoutParams.FillParent) };
			TabWidget.AddView(spec.indicator);
			specs.Add(spec);
			if (current == -1)
				CurrentTab = 0;
		}

		public int CurrentTab
		{
			get { return current; }
			set
			{
				if (value < 0 || value >= specs.Count || value == current)
					return;
				var old = CurrentChild;
				if (old != null)
					old.DoPause();
				current = value;
				var spec = specs[value];
				if (spec.activity == null)
					spec.activity = tabOwner.StartChild(spec.content);
				else if (tabOwner.resumed)
				{
					spec.activity.DoStart();
					spec.activity.DoResume();
				}
				RequestLayout();
				if (listener != null)
					listener.OnTabChanged(spec.tag);
			}
		}
	}

	public enum ToastLength
	{
		Short = 0, Long = 1
	}

	public class Toast : Java.Lang.Object
	{
		string text;

		public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast { text = text }; }
		public static Toast MakeText(Context context, int resId, ToastLength duration) { return new Toast { text = context.GetString(resId) }; }
		public void Show() { Droid.Cur.Toast(text); }
	}
}
