// Stand-in for the Android platform: views, layouts, widgets and the layout inflater
// (Android.Views, Android.Views.Animations, Android.Widget, Android.Util).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Device;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;

namespace Android.Util
{
	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; }
	}
}

namespace Android.Views.Animations
{
	public class Animation : Java.Lang.Object
	{
		internal string name;
	}

	public static class AnimationUtils
	{
		public static Animation LoadAnimation(Context context, int id)
		{
			var res = Droid.Cur.Res;
			string name = res.Name(id, "anim");
			res.File("anim", name);
			return new Animation { name = name };
		}
	}
}

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0, Invisible = 4, Gone = 8
	}

	public enum ScrollbarStyles
	{
		OutsideOverlay = 0x2000000
	}

	[Flags]
	public enum WindowManagerFlags
	{
		KeepScreenOn = 0x80
	}

	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams() : base(-1, -1)
		{
		}

		public WindowManagerFlags Flags { get; set; }
	}

	public class Window : Java.Lang.Object
	{
		public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();
		public void AddFlags(WindowManagerFlags flags) { Attributes.Flags |= flags; }
		public void ClearFlags(WindowManagerFlags flags) { Attributes.Flags &= ~flags; }
	}

	public class ViewTreeObserver : Java.Lang.Object
	{
		public interface IOnGlobalLayoutListener
		{
			void OnGlobalLayout();
		}

		internal readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();

		public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) { listeners.Add(listener); }
		public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener listener) { listeners.Remove(listener); }

		internal void Dispatch()
		{
			foreach (var l in listeners.ToArray())
				l.OnGlobalLayout();
		}
	}

	public class View : Java.Lang.Object
	{
		ViewStates visibility;
		ViewGroup.LayoutParams layoutParams;
		ViewTreeObserver observer;
		internal Drawable background;
		internal Animation animation;

		public View(Context context)
		{
			Context = context;
		}

		public Context Context { get; }
		public int Id { get; set; } = -1;
		public Java.Lang.Object Tag { get; set; }
		public bool Enabled { get; set; } = true;
		public ViewGroup Parent { get; internal set; }
		public int Left { get; internal set; }
		public int Top { get; internal set; }
		public int Width { get; internal set; }
		public int Height { get; internal set; }
		/// <summary>
		/// Measured size is always the laid-out size in this stub, whereas Android takes it from
		/// the last measure pass, where it can differ.
		/// </summary>
		public int MeasuredWidth { get { return Width; } }
		public int MeasuredHeight { get { return Height; } }
		public int ScrollX { get; private set; }
		public int ScrollY { get; private set; }
		public ScrollbarStyles ScrollBarStyle { get; set; }
		public bool ScrollbarFadingEnabled { get; set; }
		public ViewTreeObserver ViewTreeObserver { get { return observer ?? (observer = new ViewTreeObserver()); } }
		internal ViewTreeObserver Observer { get { return observer; } }
		internal bool HasClick { get { return Click != null; } }

		public ViewStates Visibility
		{
			get { return visibility; }
			set { visibility = value; RequestLayout(); }
		}

		public ViewGroup.LayoutParams LayoutParameters
		{
			get { return layoutParams; }
			set { layoutParams = value; RequestLayout(); }
		}

		public event EventHandler Click;

		public bool PerformClick()
		{
			if (Click == null)
				return false;
			Click(this, EventArgs.Empty);
			return true;
		}

		public void RequestLayout() { if (Droid.Current != null) Droid.Current.RequestLayout(); }
		public virtual void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
		public void SetBackgroundDrawable(Drawable d) { background = d; }
		public void SetBackgroundColor(Color color) { BackgroundColor = color; }
		public Color? BackgroundColor { get; private set; }
		public void StartAnimation(Animation a) { animation = a; }
		public void ClearAnimation() { animation = null; }

		public View FindViewById(int id) { return Find(v => v.Id == id); }
		public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }
		internal virtual View Find(Func<View, bool> match) { return match(this) ? this : null; }
	}

	public class ViewGroup : View
	{
		internal readonly List<View> children = new List<View>();

		public ViewGroup(Context context) : base(context)
		{
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height)
			{
			}

			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }

			public void SetMargins(int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}

		public int ChildCount { get { return children.Count; } }
		public View GetChildAt(int index) { return index >= 0 && index < children.Count ? children[index] : null; }
		public void AddView(View child) { AddView(child, -1, child.LayoutParameters); }
		public void AddView(View child, LayoutParams lp) { AddView(child, -1, lp); }

		public void AddView(View child, int index, LayoutParams lp)
		{
			if (child.Parent != null)
				throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.Parent = this;
			child.LayoutParameters = lp ?? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
			children.Insert(index < 0 ? children.Count : index, child);
			RequestLayout();
		}

		public void RemoveView(View child)
		{
			if (children.Remove(child))
				child.Parent = null;
			RequestLayout();
		}

		public void RemoveAllViews()
		{
			foreach (var c in children)
				c.Parent = null;
			children.Clear();
			RequestLayout();
		}

		internal override View Find(Func<View, bool> match)
		{
			if (match(this))
				return this;
			foreach (var c in children)
			{
				var hit = c.Find(match);
				if (hit != null)
					return hit;
			}
			return null;
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		public LayoutInflater(Context context)
		{
			this.context = context;
		}

		public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var res = Droid.Cur.Res;
			var view = Build(res.Xml(resource, "layout", "layout"), res);
			if (root != null && attachToRoot)
			{
				root.AddView(view);
				return root;
			}
			return view;
		}

		static XAttribute A(XElement e, string name)
		{
			return e.Attribute(XName.Get(name, ResourceStore.AndroidNs));
		}

		static int Size(string v)
		{
			// A missing layout_width or layout_height gives fill parent here, whereas Android's
			// inflater throws.
			if (v == null || v == "fill_parent" || v == "match_parent")
				return ViewGroup.LayoutParams.FillParent;
			if (v == "wrap_content")
				return ViewGroup.LayoutParams.WrapContent;
			var digits = new string(v.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
			double d;
			return double.TryParse(digits, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? (int)d : 0;
		}

		View Build(XElement e, ResourceStore res)
		{
			string tag = e.Name.LocalName;
			if (tag == "include")
			{
				string layout = (string)e.Attribute("layout");
				// The include tag's own id and layout attributes are dropped here, whereas Android
				// applies them to the included root.
				return Build(XDocument.Load(res.File("layout", layout.Substring(layout.IndexOf('/') + 1))).Root, res);
			}
			tag = tag.Substring(tag.LastIndexOf('.') + 1);
			View v;
			switch (tag)
			{
				case "RelativeLayout": v = new Widget.RelativeLayout(context); break;
				case "LinearLayout": v = new Widget.LinearLayout(context); break;
				case "FrameLayout": v = new Widget.FrameLayout(context); break;
				case "TextView": case "EditText": v = new Widget.TextView(context); break;
				case "Button": v = new Widget.Button(context); break;
				case "ImageView": case "ImageButton": v = new Widget.ImageView(context); break;
				case "ListView": v = new Widget.ListView(context); break;
				case "TabHost": v = new Widget.TabHost(context); break;
				case "TabWidget": v = new Widget.TabWidget(context); break;
				case "WebView": v = new WebView(context); break;
				case "View": v = new View(context); break;
				// An unknown tag becomes a FrameLayout or View here, whereas Android tries to load
				// that class and throws an InflateException when it cannot.
				default: v = e.HasElements ? new Widget.FrameLayout(context) : (View)new View(context); break;
			}
			string s;
			if ((s = (string)A(e, "id")) != null)
				v.Id = res.Id(s);
			if ((s = (string)A(e, "text")) != null && v is Widget.TextView)
				((Widget.TextView)v).Text = res.Resolve(s);
			if ((s = (string)A(e, "src")) != null && v is Widget.ImageView)
				((Widget.ImageView)v).image = res.Resolve(s);
			if ((s = (string)A(e, "background")) != null && s.StartsWith("@drawable/"))
				v.background = new Drawable(res.Resolve(s));
			if ((s = (string)A(e, "enabled")) != null)
				v.Enabled = s != "false";
			if ((s = (string)A(e, "visibility")) != null)
				v.Visibility = s == "gone" ? ViewStates.Gone : s == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			// Every view gets RelativeLayout parameters whatever its parent, and 10dp stays 10
			// with no density scaling; Android asks the parent for its parameter type and converts
			// dp to pixels.
			var lp = new Widget.RelativeLayout.LayoutParams(Size((string)A(e, "layout_width")), Size((string)A(e, "layout_height")));
			int margin = Size((string)A(e, "layout_margin") ?? "0");
			lp.SetMargins(Size((string)A(e, "layout_marginLeft") ?? margin.ToString()), Size((string)A(e, "layout_marginTop") ?? margin.ToString()),
				Size((string)A(e, "layout_marginRight") ?? margin.ToString()), Size((string)A(e, "layout_marginBottom") ?? margin.ToString()));
			foreach (var rule in new[] { "alignParentLeft", "alignParentTop", "alignParentRight", "alignParentBottom", "centerInParent" })
			{
				if ((string)A(e, "layout_" + rule) == "true")
					lp.AddRule((Widget.LayoutRules)Enum.Parse(typeof(Widget.LayoutRules), rule, true));
			}
			v.LayoutParameters = lp;
			var group = v as ViewGroup;
			if (group != null)
			{
				foreach (var child in e.Elements())
					group.AddView(Build(child, res));
			}
			return v;
		}
	}
}
