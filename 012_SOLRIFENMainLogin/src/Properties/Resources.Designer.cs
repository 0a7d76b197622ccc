namespace SOLRIFEN.MainLogin.Properties
{
	/// <summary>The images of the main window (Resources.resx).</summary>
	internal static class Resources
	{
		static global::System.Resources.ResourceManager resourceMan;
		static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new global::System.Resources.ResourceManager("SOLRIFEN.MainLogin.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static System.Drawing.Image 关闭
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("关闭", resourceCulture); }
		}

		internal static System.Drawing.Image 关闭选中
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("关闭选中", resourceCulture); }
		}

		internal static System.Drawing.Image 分类归档
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("分类归档", resourceCulture); }
		}

		internal static System.Drawing.Image 分类归档选中
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("分类归档选中", resourceCulture); }
		}

		internal static System.Drawing.Image 分类搜索
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("分类搜索", resourceCulture); }
		}

		internal static System.Drawing.Image 分类搜索选中
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("分类搜索选中", resourceCulture); }
		}

		internal static System.Drawing.Image 文档保存
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("文档保存", resourceCulture); }
		}

		internal static System.Drawing.Image 文档保存选中
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("文档保存选中", resourceCulture); }
		}

		internal static System.Drawing.Image 文档搬家
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("文档搬家", resourceCulture); }
		}

		internal static System.Drawing.Image 文档搬家选中
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("文档搬家选中", resourceCulture); }
		}

		internal static System.Drawing.Image 文档整理
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("文档整理", resourceCulture); }
		}

		internal static System.Drawing.Image 文档整理选中
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("文档整理选中", resourceCulture); }
		}

		internal static System.Drawing.Image 文档瘦身
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("文档瘦身", resourceCulture); }
		}

		internal static System.Drawing.Image 文档瘦身选中
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("文档瘦身选中", resourceCulture); }
		}

		internal static System.Drawing.Image 最大化
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("最大化", resourceCulture); }
		}

		internal static System.Drawing.Image 最大化选中
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("最大化选中", resourceCulture); }
		}

		internal static System.Drawing.Image 最小化
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("最小化", resourceCulture); }
		}

		internal static System.Drawing.Image 最小化选中
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("最小化选中", resourceCulture); }
		}

		internal static System.Drawing.Image 设置
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("设置", resourceCulture); }
		}

		internal static System.Drawing.Image 设置选中
		{
			get { return (System.Drawing.Image)ResourceManager.GetObject("设置选中", resourceCulture); }
		}
	}
}
