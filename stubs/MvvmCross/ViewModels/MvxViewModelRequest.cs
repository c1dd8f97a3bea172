// Stand-in of MvvmCross's view-model request and bundle (called members only), written from the callers.
using System;
using System.Collections.Generic;

namespace MvvmCross.ViewModels
{
    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle(IDictionary<string, string> data = null)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest()
        {
        }

        public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterValues = null, IMvxBundle presentationValues = null)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterValues;
            PresentationValues = presentationValues;
        }

        public Type ViewModelType { get; set; }

        public IMvxBundle ParameterValues { get; set; }

        public IMvxBundle PresentationValues { get; set; }
    }

    /// <summary>A request carrying the view model already built for it (what a presenter shows).</summary>
    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(Type viewModelType) : base(viewModelType)
        {
        }

        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance) : base(viewModelInstance.GetType())
        {
            ViewModelInstance = viewModelInstance;
        }

        public IMvxViewModel ViewModelInstance { get; set; }
    }
}
