using System;
using System.Reactive.Disposables;

namespace DeepL.Utilities.Extensions
{
    public static class DisposableExtensions
    {
        /// <summary>
        /// Ends the disposable when the composite is disposed.
        /// </summary>
        public static void DisposeLaterBy(this IDisposable disposable, CompositeDisposable compositeDisposable)
        {
            compositeDisposable.Add(disposable);
        }
    }
}
