// Web-reference proxy for the plan web service (Service1.asmx), in the shape wsdl.exe generates;
// only the operations the program uses. The address comes from the ServiceAddress setting as it
// stands when a request is sent.
namespace IntelligentPlanning.WebReference
{
	using System;
	using System.ComponentModel;
	using System.Threading;
	using System.Web.Services;
	using System.Web.Services.Description;
	using System.Web.Services.Protocols;

	[DesignerCategory("code")]
	[WebServiceBinding(Name = "Service1Soap", Namespace = "http://tempuri.org/")]
	public partial class Service1 : SoapHttpClientProtocol
	{
		private SendOrPostCallback GetPlanStatusOperationCompleted;
		private SendOrPostCallback GetPlanByTypeOperationCompleted;
		private SendOrPostCallback GetPlanByUserOperationCompleted;
		private SendOrPostCallback SearchPlanOperationCompleted;

		public Service1()
		{
			this.Url = AppResources.ThemeResources.ServiceAddress;
		}

		protected override System.Net.WebRequest GetWebRequest(Uri uri)
		{
			return base.GetWebRequest(new Uri(AppResources.ThemeResources.ServiceAddress));
		}

		public event GetPlanStatusCompletedEventHandler GetPlanStatusCompleted;
		public event GetPlanByTypeCompletedEventHandler GetPlanByTypeCompleted;
		public event GetPlanByUserCompletedEventHandler GetPlanByUserCompleted;
		public event SearchPlanCompletedEventHandler SearchPlanCompleted;

		[SoapDocumentMethod("http://tempuri.org/GetPlanStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string GetPlanStatus(string ids, string type)
		{
			object[] results = this.Invoke("GetPlanStatus", new object[] { ids, type });
			return (string)results[0];
		}

		public void GetPlanStatusAsync(string ids, string type)
		{
			if (this.GetPlanStatusOperationCompleted == null)
				this.GetPlanStatusOperationCompleted = new SendOrPostCallback(this.OnGetPlanStatusOperationCompleted);
			this.InvokeAsync("GetPlanStatus", new object[] { ids, type }, this.GetPlanStatusOperationCompleted, null);
		}

		private void OnGetPlanStatusOperationCompleted(object arg)
		{
			if (this.GetPlanStatusCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetPlanStatusCompleted(this, new GetPlanStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://tempuri.org/GetPlanByType", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string GetPlanByType(string type, int page)
		{
			object[] results = this.Invoke("GetPlanByType", new object[] { type, page });
			return (string)results[0];
		}

		public void GetPlanByTypeAsync(string type, int page)
		{
			if (this.GetPlanByTypeOperationCompleted == null)
				this.GetPlanByTypeOperationCompleted = new SendOrPostCallback(this.OnGetPlanByTypeOperationCompleted);
			this.InvokeAsync("GetPlanByType", new object[] { type, page }, this.GetPlanByTypeOperationCompleted, null);
		}

		private void OnGetPlanByTypeOperationCompleted(object arg)
		{
			if (this.GetPlanByTypeCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetPlanByTypeCompleted(this, new GetPlanByTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://tempuri.org/GetPlanByUser", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string GetPlanByUser(int userId, string playName, int index, string sign)
		{
			object[] results = this.Invoke("GetPlanByUser", new object[] { userId, playName, index, sign });
			return (string)results[0];
		}

		public void GetPlanByUserAsync(int userId, string playName, int index, string sign)
		{
			if (this.GetPlanByUserOperationCompleted == null)
				this.GetPlanByUserOperationCompleted = new SendOrPostCallback(this.OnGetPlanByUserOperationCompleted);
			this.InvokeAsync("GetPlanByUser", new object[] { userId, playName, index, sign }, this.GetPlanByUserOperationCompleted, null);
		}

		private void OnGetPlanByUserOperationCompleted(object arg)
		{
			if (this.GetPlanByUserCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.GetPlanByUserCompleted(this, new GetPlanByUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://tempuri.org/SearchPlan", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string SearchPlan(string key)
		{
			object[] results = this.Invoke("SearchPlan", new object[] { key });
			return (string)results[0];
		}

		public void SearchPlanAsync(string key)
		{
			if (this.SearchPlanOperationCompleted == null)
				this.SearchPlanOperationCompleted = new SendOrPostCallback(this.OnSearchPlanOperationCompleted);
			this.InvokeAsync("SearchPlan", new object[] { key }, this.SearchPlanOperationCompleted, null);
		}

		private void OnSearchPlanOperationCompleted(object arg)
		{
			if (this.SearchPlanCompleted != null)
			{
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				this.SearchPlanCompleted(this, new SearchPlanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
	}

	public delegate void GetPlanStatusCompletedEventHandler(object sender, GetPlanStatusCompletedEventArgs e);

	public partial class GetPlanStatusCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal GetPlanStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public string Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (string)this.results[0];
			}
		}
	}

	public delegate void GetPlanByTypeCompletedEventHandler(object sender, GetPlanByTypeCompletedEventArgs e);

	public partial class GetPlanByTypeCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal GetPlanByTypeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public string Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (string)this.results[0];
			}
		}
	}

	public delegate void GetPlanByUserCompletedEventHandler(object sender, GetPlanByUserCompletedEventArgs e);

	public partial class GetPlanByUserCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal GetPlanByUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public string Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (string)this.results[0];
			}
		}
	}

	public delegate void SearchPlanCompletedEventHandler(object sender, SearchPlanCompletedEventArgs e);

	public partial class SearchPlanCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal SearchPlanCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public string Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (string)this.results[0];
			}
		}
	}
}
