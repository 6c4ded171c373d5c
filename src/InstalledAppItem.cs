/*
 * Holds one installed application as a row of a checkable list: its icon, name, detail, formatted
 * size, and flags for whether a modify action exists and whether it counts as bloatware. It also
 * holds the tick state and the arguments for its uninstall dialog. Each setter stores the value
 * and raises a change notification only when the new value differs, so setting the same value
 * again leaves bindings untouched.
 */
using System. Diagnostics.CodeAnalysis;
using System. Windows. Media. Imaging;

[SuppressMessage("ReSharper", "ArrangeConstructorOrDestructorBody")]
[SuppressMessage("ReSharper", "ArrangeObjectCreationWhenTypeNotEvident")]
public sealed class InstalledAppItem : CheckableViewEntity
{
   private BitmapSource? icon;
   private string? name;
   private string? detail;
   private string? formattedSize;
   private bool hasModifyAvaiable;
   private bool isBloatware;
   private DialogArgs? uninstallEntity = null;
   private bool isChecked;

   public InstalledAppItem() { }

   #region Properties

   public BitmapSource? Icon
   {
      get => icon;
      set
      {
         if (icon != value)
         {
            icon = value;
            NotifyPropertyChanged();
         }
      }
   }

   public string Name
   {
      // A name never set, or set to null, reads as an empty string.
      get => name ?? string.Empty;
      set
      {
         if (name != value)
         {
            name = value;
            NotifyPropertyChanged();
         }
      }
   }

   public string Detail
   {
      get => detail;
      set
      {
         if (detail != value)
         {
            detail = value;
            NotifyPropertyChanged();
         }
      }
   }

   public string FormattedSize
   {
      get => formattedSize;
      set
      {
         if (formattedSize != value)
         {
            formattedSize = value;
            NotifyPropertyChanged();
         }
      }
   }

   public bool HasModifyAvaiable
   {
      get => hasModifyAvaiable;
      set
      {
         if (hasModifyAvaiable != value)
         {
            hasModifyAvaiable = value;
            NotifyPropertyChanged();
         }
      }
   }

   public bool IsBloatware
   {
      get => isBloatware;
      set
      {
         if (isBloatware != value)
         {
            isBloatware = value;
            NotifyPropertyChanged();
         }
      }
   }

   /// <summary>
   /// Whether the row is ticked for the selection.
   /// </summary>
   public bool IsChecked
   {
      get => isChecked;
      set
      {
         if (isChecked != value)
         {
            isChecked = value;
            NotifyPropertyChanged();
         }
      }
   }

   public DialogArgs UninstallEntity
   {
      // Until a value is set, each read returns a new DialogArgs, so changes made to that returned
      // object are not kept.
      get => uninstallEntity ?? new DialogArgs();
      set
      {
         if (uninstallEntity != value)
         {
            uninstallEntity = value;
            NotifyPropertyChanged();
         }
      }
   }

   #endregion
}
