namespace Drabetia.Dictation.Core.Views
{
    /// <summary>A view that shows a model.</summary>
    public interface IView<TModel>
    {
        TModel Model { get; set; }
    }

    /// <summary>A view shown as a dialog, optionally over an owner; it answers with a result.</summary>
    public interface IDialogView<TModel, TOwner> : IView<TModel>
    {
        DialogResult ShowDialog();

        DialogResult ShowDialog(TOwner owner);
    }
}
