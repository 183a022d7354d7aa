/*
 * Drives the single-profile dry gate settings screen: it mirrors the active dry product profile
 * and product of the single-profile model from MainControlService into text and Visibility
 * properties, and exposes commands that open numeric, text, selection and confirmation dialogs.
 * Each command method only builds the dialog input from the current model values and passes a
 * dialog type naming the target field; no method here writes a chosen value back into the model.
 * UpdateDisplay is the one refresh path: it runs at construction, after each edit-mode toggle and
 * whenever ApplicationDryControlSettingsViewUpdateEvent is published. The two edit flags,
 * EditProductProfile and EditProduct, are shared state that both the setters and UpdateDisplay
 * read, so they must hold their values before any refresh runs.
 */
using Prism.Commands;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class SingleProfileSettingsViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Subscribes to the update event, creates the commands, clears both edit flags and then
        /// refreshes. The flags are set before UpdateDisplay because that method branches on them
        /// to pick the edit or non-edit layout, and setting them also raises change notifications
        /// for the NOT and combined properties so bindings start out consistent.
        /// </summary>
        public SingleProfileSettingsViewModel() : base()
        {
            //subscribe to events
            EventAggregator.GetEvent<ApplicationDryControlSettingsViewUpdateEvent>().Subscribe(UpdateDisplay);


            // Commands must exist before the view binds to them, and their properties have private
            // setters that are only assigned in this call.
            IntializeCommands();

            //make sure we are not in editmode
            EditProduct = false;
            EditProductProfile = false;

            // First refresh so the section and text properties hold model values rather than their
            // defaults when the view first appears.
            UpdateDisplay();
        }
        /// <summary>
        /// Starts true to agree with the edit flags' default of false; the matching getter ignores
        /// this field and negates the edit flag, so the field only serves SetProperty's change
        /// notification.
        /// </summary>
        private bool _notEditProductProfile = true;
        private bool _notEditProduct = true;

        #region Properties
        /// <summary>
        /// Index of the profile or product that was active before a New or Copy command moved the
        /// selection to the appended entry; it is handed to the naming dialog along with the
        /// new-item flag.
        /// </summary>
        private int _lastIndex;
        private Visibility _singleDryProductProfileVisibility;
        /// <summary>
        /// Stored only so SetProperty can raise a notification; the EditProfileOrProduct getter
        /// recomputes from the two edit flags instead of reading this.
        /// </summary>
        private bool _editProfileOrProduct;
        private bool _editProductProfile;
        private Visibility _profileEditModeVisibility;
        private Visibility _profileNonEditModeVisibility;
        private bool _editProduct;
        private Visibility _productEditModeVisibility;
        private Visibility _productNonEditModeVisibility;
        private Visibility _levelsDryVisibility;
        private Visibility _backupTimeoutVisibility;
        private string _dryProductProfileNameText;
        private string _dryProductNameText;
        private bool _dryProductProfileEditable;
        private string _applicationRateText;
        private string _swathWidthText;

        private string _gateOpenText;
        private string _baseSpeedText;
        private string _everySpeedText;
        private string _gateOnTimeText;
        private string _gateOffTimeText;
        private string _gateSizeText;
        private string _spreaderText;
        private Visibility _deleteDryProductVisibility;

        public Visibility SingleDryProductProfileVisibility
        {
            get
            {
                return _singleDryProductProfileVisibility;
            }
            set { SetProperty(ref _singleDryProductProfileVisibility, value); }
        }

        /// <summary>
        /// True while either the profile or a product is in edit mode, e.g. EditProductProfile
        /// false and EditProduct true gives true; the getter is computed, and the setter exists so
        /// the two edit setters can push a change notification.
        /// </summary>
        public bool EditProfileOrProduct
        {
            get
            {                
                return EditProductProfile || EditProduct;
            }
            set { SetProperty(ref _editProfileOrProduct, value); }
        }

        /// <summary>
        /// Toggled by EditProductProfileMethod; UpdateDisplay reads it to choose between showing
        /// the raw profile name for editing and the formatted read-only layout.
        /// </summary>
        public bool EditProductProfile
        {
            get
            {
                return _editProductProfile;
            }
            set
            {
                SetProperty(ref _editProductProfile, value);
                // Assigning the negation raises the change notification for NOTEditProductProfile,
                // whose getter derives its value from this flag anyway.
                NOTEditProductProfile = !value;
                // Reads EditProduct through its property, so the combined flag reflects both edit
                // states even though only this one changed.
                EditProfileOrProduct = value || EditProduct;
            }
        }

        public bool NOTEditProductProfile
        {
            get
            {
                return !EditProductProfile;
            }
            set { SetProperty(ref _notEditProductProfile, value); }
        }

        /// <summary>
        /// Setting this also drives its complement, so the two profile layouts cannot both be
        /// visible; any value other than Visible, including Hidden, makes the non-edit layout
        /// Visible.
        /// </summary>
        public Visibility ProfileEditModeVisibility
        {
            get
            {
                return _profileEditModeVisibility;
            }
            set
            {
                SetProperty(ref _profileEditModeVisibility, value);
                // ProfileNonEditModeVisibility is assigned only here, so it always follows this
                // property.
                ProfileNonEditModeVisibility = (value == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;

            }
        }

        public Visibility ProfileNonEditModeVisibility
        {
            get
            {
                return _profileNonEditModeVisibility;
            }
            set { SetProperty(ref _profileNonEditModeVisibility, value); }
        }


        /// <summary>
        /// Product edit flag, toggled by EditProductMethod; UpdateDisplay only consults it when the
        /// profile is not being edited.
        /// </summary>
        public bool EditProduct
        {
            get
            {
                return _editProduct;
            }
            set
            {
                SetProperty(ref _editProduct, value);
                NOTEditProduct = !value;
                // Mirrors the profile setter so the combined flag stays current whichever of the
                // two flags changes last.
                EditProfileOrProduct = value || EditProductProfile;
            }
        }

        public bool NOTEditProduct
        {
            get
            {
                return !EditProduct;
            }
            set { SetProperty(ref _notEditProduct, value); }
        }

        /// <summary>
        /// Same coupling as the profile pair: setting Visible collapses the non-edit product
        /// layout, and Collapsed or Hidden shows it.
        /// </summary>
        public Visibility ProductEditModeVisibility
        {
            get
            {
                return _productEditModeVisibility;
            }
            set
            {
                SetProperty(ref _productEditModeVisibility, value);
                ProductNonEditModeVisibility = (value == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility ProductNonEditModeVisibility
        {
            get
            {
                return _productNonEditModeVisibility;
            }
            set { SetProperty(ref _productNonEditModeVisibility, value); }
        }

        /// <summary>
        /// Shown only when the dry gate control mode is LevelsOnly; UpdateDisplay assigns this and
        /// the other two section visibilities together in each known mode.
        /// </summary>
        public Visibility LevelsDryVisibility
        {
            get
            {
                return _levelsDryVisibility;
            }
            set { SetProperty(ref _levelsDryVisibility, value); }
        }

        public Visibility BackupTimeoutVisibility
        {
            get
            {
                return _backupTimeoutVisibility;
            }
            set { SetProperty(ref _backupTimeoutVisibility, value); }
        }

        public string DryProductProfileNameText
        {
            get
            {
                return _dryProductProfileNameText;
            }
            set { SetProperty(ref _dryProductProfileNameText, value); }
        }

        public string DryProductNameText
        {
            get
            {
                return _dryProductNameText;
            }
            set { SetProperty(ref _dryProductNameText, value); }
        }

        /// <summary>
        /// Copied from the active profile's Editable flag on each refresh in SingleProfile mode.
        /// </summary>
        public bool DryProductProfileEditable
        {
            get
            {
                return _dryProductProfileEditable;
            }
            set { SetProperty(ref _dryProductProfileEditable, value); }
        }

        public string ApplicationRateText
        {
            get
            {
                return _applicationRateText;
            }
            set { SetProperty(ref _applicationRateText, value); }
        }

        public string SwathWidthText
        {
            get
            {
                return _swathWidthText;
            }
            set { SetProperty(ref _swathWidthText, value); }
        }

        public string GateOpenText
        {
            get
            {
                return _gateOpenText;
            }
            set { SetProperty(ref _gateOpenText, value); }
        }

        public string BaseSpeedText
        {
            get
            {
                return _baseSpeedText;
            }
            set { SetProperty(ref _baseSpeedText, value); }
        }

        public string EverySpeedText
        {
            get
            {
                return _everySpeedText;
            }
            set { SetProperty(ref _everySpeedText, value); }
        }

        public string GateOnTimeText
        {
            get
            {
                return _gateOnTimeText;
            }
            set { SetProperty(ref _gateOnTimeText, value); }
        }

        public string GateOffTimeText
        {
            get
            {
                return _gateOffTimeText;
            }
            set { SetProperty(ref _gateOffTimeText, value); }
        }

        public string GateSizeText
        {
            get
            {
                return _gateSizeText;
            }
            set { SetProperty(ref _gateSizeText, value); }
        }

        public string SpreaderText
        {
            get
            {
                return _spreaderText;
            }
            set { SetProperty(ref _spreaderText, value); }
        }

        /// <summary>
        /// Only updated while a product is being edited, and only Visible when the active profile
        /// holds more than one product.
        /// </summary>
        public Visibility DeleteDryProductVisibility
        {
            get
            {
                return _deleteDryProductVisibility;
            }
            set { SetProperty(ref _deleteDryProductVisibility, value); }
        }

        #endregion Properties
        #region Commands

        /// <summary>
        /// Every command shares SetupsGlobalMethods.CanExecute as its can-execute test, so enabling
        /// rules are the same for all of them and live in that one method.
        /// </summary>
        private void IntializeCommands()
        {
            DryProductProfileListCommand = new DelegateCommand(DryProductProfileListMethod, SetupsGlobalMethods.CanExecute);
            DryProductListCommand = new DelegateCommand(DryProductListMethod, SetupsGlobalMethods.CanExecute);
            EditProductProfileCommand = new DelegateCommand(EditProductProfileMethod, SetupsGlobalMethods.CanExecute);
            EditProductCommand = new DelegateCommand(EditProductMethod, SetupsGlobalMethods.CanExecute);

            DryProductProfileNameCommand = new DelegateCommand(DryProductProfileNameMethod, SetupsGlobalMethods.CanExecute);
            CopyDryProductProfileCommand = new DelegateCommand(CopyDryProductProfileMethod, SetupsGlobalMethods.CanExecute);
            NewDryProductProfileCommand = new DelegateCommand(NewDryProductProfileMethod, SetupsGlobalMethods.CanExecute);
            DeleteDryProductProfileCommand = new DelegateCommand(DeleteDryProductProfileMethod, SetupsGlobalMethods.CanExecute);

            ApplicationRateCommand = new DelegateCommand(ApplicationRateMethod, SetupsGlobalMethods.CanExecute);
            SwathWidthCommand = new DelegateCommand(SwathWidthMethod, SetupsGlobalMethods.CanExecute);
            GateOpenCommand = new DelegateCommand(GateOpenMethod, SetupsGlobalMethods.CanExecute);
            BaseSpeedCommand = new DelegateCommand(BaseSpeedMethod, SetupsGlobalMethods.CanExecute);
            EverySpeedCommand = new DelegateCommand(EverySpeedMethod, SetupsGlobalMethods.CanExecute);
            GateOnTimeCommand = new DelegateCommand(GateOnTimeMethod, SetupsGlobalMethods.CanExecute);
            GateOffTimeCommand = new DelegateCommand(GateOffTimeMethod, SetupsGlobalMethods.CanExecute);
            GateSizeCommand = new DelegateCommand(GateSizeMethod, SetupsGlobalMethods.CanExecute);
            SpreaderCommand = new DelegateCommand(SpreaderMethod, SetupsGlobalMethods.CanExecute);

            NewDryProductCommand = new DelegateCommand(NewDryProductMethod, SetupsGlobalMethods.CanExecute);
            DryProductNameCommand = new DelegateCommand(DryProductNameMethod, SetupsGlobalMethods.CanExecute);
            DeleteDryProductCommand = new DelegateCommand(DeleteDryProductMethod, SetupsGlobalMethods.CanExecute);

        }


        public ICommand DryProductProfileListCommand { get; private set; }
        public ICommand DryProductListCommand { get; private set; }
        public ICommand EditProductProfileCommand { get; private set; }
        public ICommand EditProductCommand { get; private set; }        
        
        public ICommand DryProductProfileNameCommand { get; private set; }
        public ICommand CopyDryProductProfileCommand { get; private set; }
        public ICommand NewDryProductProfileCommand { get; private set; }
        public ICommand DeleteDryProductProfileCommand { get; private set; }
        
        public ICommand ApplicationRateCommand { get; private set; }
        public ICommand SwathWidthCommand { get; private set; }
        public ICommand GateOpenCommand { get; private set; }
        public ICommand BaseSpeedCommand { get; private set; }
        public ICommand EverySpeedCommand { get; private set; }
        public ICommand GateOnTimeCommand { get; private set; }
        public ICommand GateOffTimeCommand { get; private set; }
        public ICommand GateSizeCommand { get; private set; }
        public ICommand SpreaderCommand { get; private set; }
        
        public ICommand NewDryProductCommand { get; private set; }
        public ICommand DryProductNameCommand { get; private set; }
        public ICommand DeleteDryProductCommand { get; private set; }
        #endregion Commands

        #region Commands-Methods

        #region Dry
        /// <summary>
        /// Only asks for confirmation: the translated DeleteX template gets the active product's
        /// name, and the YesNo answer is reported under ConfirmDeleteDryProduct; this method
        /// removes nothing.
        /// </summary>
        private void DeleteDryProductMethod()
        {
            MessageDialogInputData data = new MessageDialogInputData(string.Format(TranslationSource.Instance["Dialog_Message_DeleteX"], MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Product), E_MessageDialogButtons.YesNo);
            ShowMessageDialog(E_MessageDialogType.ConfirmDeleteDryProduct, data, E_FlightMode.NA);
        }

        /// <summary>
        /// Collects the names of the other products in the active profile and opens the rename
        /// dialog seeded with the active product's name. The exclusion compares names, not objects,
        /// so another product that shares the active product's name is left out of the list too.
        /// </summary>
        private void DryProductNameMethod()
        {
            List<string> products = new List<string>();
            foreach (DryProduct prod in MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList)
            {
                if (!string.Equals(prod.Product, MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Product))
                {
                    products.Add(prod.Product);
                }
            }
            StringDialogInputData data = new StringDialogInputData(
                MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Product,
                TranslationSource.Instance["Dialog_Label_DryProduct"], false, products,TranslationSource.Instance["Dialog_Default_DryProduct"]);

            // false marks this as a rename of an existing product rather than a newly created one.
            ShowStringInputDialog(E_StringDialogType.SingleProduct, false, data);
        }

        /// <summary>
        /// Appends a product with the translated default name and makes it active before the naming
        /// dialog opens, so the name the user enters lands on the new entry.
        /// </summary>
        private void NewDryProductMethod()
        {
            // Remembered before the selection moves, e.g. product 1 of 3 is active, the new
            // product goes to index 3 and 1 is kept here.
            _lastIndex = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex;

            // ActiveProduct() is evaluated as a constructor argument before CurrentProductIndex is
            // changed on the next line, so it is read while the previous selection is still
            // current.
            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList.Add(
                new DryProduct(TranslationSource.Instance["Dialog_Default_DryProduct"], MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct())
                );
            // Count - 1 is the position of the entry just added, since Add appends at the end.
            MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList.Count - 1;

            ErrorCorrection(true);

            // Built after the new product is added, so unlike the rename case this list also holds
            // the new entry's own default name.
            List<string> products = (from a in MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList select a.Product).ToList();

            StringDialogInputData data = new StringDialogInputData(
                MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Product,
                TranslationSource.Instance["Dialog_Label_DryProduct"], false, products,TranslationSource.Instance["Dialog_Default_DryProduct"]);

            // true flags the dialog as naming a just-created product, and _lastIndex carries the
            // selection from before the add.
            ShowStringInputDialog(E_StringDialogType.SingleProduct, true, data, _lastIndex);
        }

        /// <summary>
        /// Seeds the numeric dialog with the active product's application rate;
        /// GateSingleApplicationRate identifies which field the entered value belongs to.
        /// </summary>
        private void ApplicationRateMethod()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().ApplicationRate );
            ShowNumericInputDialog(E_NumericDialogType.GateSingleApplicationRate, data);
        }

        /// <summary>
        /// Same pattern for swath width, with GateSingleSwathWidth as the field identifier.
        /// </summary>
        private void SwathWidthMethod()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().SwathWidth );
            ShowNumericInputDialog(E_NumericDialogType.GateSingleSwathWidth, data);
        }

        private void BaseSpeedMethod()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().BaseSpeed );
            // GateSingleBaseSpeed carries BaseSpeed, and EverySpeedMethod uses Speed2 for EverySpeed. Swapping
            // the types would write each result into the other field.
            ShowNumericInputDialog(E_NumericDialogType.GateSingleBaseSpeed, data);
        }



        private void EverySpeedMethod()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().EverySpeed );
            ShowNumericInputDialog(E_NumericDialogType.Speed2, data);
        }

        /// <summary>
        /// Seeds the dialog with GateEdgeOnLeadTime; the type GateSingleGateOnTime ties the result
        /// to that lead time, and GateOffTimeMethod uses the off-time pair in the same way.
        /// </summary>
        private void GateOnTimeMethod()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateEdgeOnLeadTime );
            ShowNumericInputDialog(E_NumericDialogType.GateSingleGateOnTime, data);
        }

        private void GateOffTimeMethod()
        {
            NumericDialogInputData data = new NumericDialogInputData(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateEdgeOffLeadTime );
            ShowNumericInputDialog(E_NumericDialogType.GateSingleGateOffTime, data);
        }

        /// <summary>
        /// Rename for profiles: lists every other profile name in the model, excluding by name any
        /// entry equal to the active profile's name, and seeds the dialog with the active name.
        /// </summary>
        private void DryProductProfileNameMethod()
        {
            List<string> profiles = new List<string>();
            foreach (DryProductProfile prof in MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList)
            {
                if (!string.Equals(prof.ProfileName, MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().ProfileName))
                {
                    profiles.Add(prof.ProfileName);
                }
            }
            StringDialogInputData data = new StringDialogInputData(
                MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().ProfileName,
                TranslationSource.Instance["Dialog_Label_DryProductProfile"], false, profiles,TranslationSource.Instance["Dialog_Default_DryProductProfile"]);
            ShowStringInputDialog(E_StringDialogType.NameSingleProfile, false, data);
        }

        /// <summary>
        /// Appends a profile with the translated default name, selects it by moving
        /// CurrentProductProfileIndex to the end, then opens the naming dialog in new-item mode
        /// with the prior index.
        /// </summary>
        private void NewDryProductProfileMethod()
        {
            _lastIndex = MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex;

            MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.Add(new DryProductProfile(TranslationSource.Instance["Dialog_Default_DryProductProfile"]));
            MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex = MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.Count - 1;

            ErrorCorrection(true);

            // Taken after the add, so the new profile's default name is part of the list.
            List<string> profiles = (from a in MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList select a.ProfileName).ToList();

            StringDialogInputData data = new StringDialogInputData(
                MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().ProfileName,
                TranslationSource.Instance["Dialog_Label_DryProductProfile"], false, profiles,TranslationSource.Instance["Dialog_Default_DryProductProfile"]);

            ShowStringInputDialog(E_StringDialogType.NameSingleProfile, true, data, _lastIndex);
        }

        /// <summary>
        /// Duplicates the active profile and opens the naming dialog for the copy.
        /// </summary>
        private void CopyDryProductProfileMethod()
        {
            _lastIndex = MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex;

            // Captured before the copy is added, so the list holds only the existing names; e.g.
            // profiles A and B give [A, B] while the copy goes to index 2.
            List<string> profiles = (from a in MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList select a.ProfileName).ToList();

            //add copy of active profile to list
            MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.Add(DryProductProfile.Copy(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile()));
            // Selecting the copy means ActiveProfile() below returns it, so the dialog starts from
            // the copy's name.
            MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex = MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList.Count - 1;

            ErrorCorrection(true);

            StringDialogInputData data = new StringDialogInputData(
                MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().ProfileName,
                TranslationSource.Instance["Dialog_Label_DryProductProfile"], false, profiles, TranslationSource.Instance["Dialog_Default_DryProductProfile"]);

            ShowStringInputDialog(E_StringDialogType.NameSingleProfile, true, data, _lastIndex);
        }

        /// <summary>
        /// Confirmation only, like the product delete: the profile name goes into the DeleteX
        /// template and the answer comes back under ConfirmDeleteDryProductProfile.
        /// </summary>
        private void DeleteDryProductProfileMethod()
        {
            MessageDialogInputData data = new MessageDialogInputData(string.Format(TranslationSource.Instance["Dialog_Message_DeleteX"], MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().ProfileName), E_MessageDialogButtons.YesNo);
            ShowMessageDialog(E_MessageDialogType.ConfirmDeleteDryProductProfile, data, E_FlightMode.NA);
        }

        /// <summary>
        /// Offers the five gate types in a fixed order; the current type is converted with the same
        /// ToName call, so the preselected string matches one entry exactly.
        /// </summary>
        private void GateSizeMethod()
        {
            ObservableCollection<string> gateSizes = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>
            {
                E_GateType.Fixed.ToName(),
                E_GateType.Single.ToName(),
                E_GateType.Dual.ToName(),
                E_GateType.Left.ToName(),
                E_GateType.Right.ToName(),
            });
            string selectedValue = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateType.ToName();

            ShowSelectionDialog(E_SelectionDialogType.GateSingleGateType, TranslationSource.Instance["Dialog_Title_DryGateType"], selectedValue, gateSizes);
        }

        /// <summary>
        /// Same approach for spreader types: five fixed choices with the active product's spreader
        /// preselected by its ToName text.
        /// </summary>
        private void SpreaderMethod()
        {
            ObservableCollection<string> spreaders = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>
            {
                E_SpreaderType.Spinner.ToName(),
                E_SpreaderType.VariRate.ToName(),
                E_SpreaderType.Broadcast.ToName(),
                E_SpreaderType.LeftOnly.ToName(),
                E_SpreaderType.RightOnly.ToName(),
            });
            string selectedValue = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Spreader.ToName();

            ShowSelectionDialog(E_SelectionDialogType.GateSingleSpreaderType, TranslationSource.Instance["Dialog_Title_SpreaderType"], selectedValue, spreaders);
        }

        /// <summary>
        /// Builds a two-level picker for the gate level: five tabs, each labelled by the secondary
        /// list, and each holding sixteen values stepping by 2 through a 32-wide range.
        /// </summary>
        private void GateOpenMethod()
        {
            ObservableCollection<ObservableCollection<string>> primaryCollection = new ObservableCollection<ObservableCollection<string>>();
            ObservableCollection<string> secondaryCollection = new ObservableCollection<string>();


            // Tab labels, one per tab in primaryCollection, in the same order as the ranges filled
            // below.
            secondaryCollection.Add("0\"");
            secondaryCollection.Add("1\"");
            secondaryCollection.Add("2\"");
            secondaryCollection.Add("3\"");
            secondaryCollection.Add("4\"");


            // Five placeholders so the indexed assignments below have slots to replace.
            primaryCollection.Add(new ObservableCollection<string>());
            primaryCollection.Add(new ObservableCollection<string>());
            primaryCollection.Add(new ObservableCollection<string>());
            primaryCollection.Add(new ObservableCollection<string>());
            primaryCollection.Add(new ObservableCollection<string>());


            List<string> inches = new List<string>();

            // First tab covers values 0 to 30; each following loop starts 32 higher, so value 34
            // falls in tab 1 and value 130 in tab 4, and the last tab ends at 158.
            for (int i = 0; i < 32; i += 2)
            {
                inches.Add(FractionalConversionClass.ThirtySecondValueToString(i));
            }
            primaryCollection[0] = SetupsGlobalMethods.ConvertToObservableCollection(inches);

            inches = new List<string>();
            for (int i = 32; i < 64; i += 2)
            {
                inches.Add(FractionalConversionClass.ThirtySecondValueToString(i));
            }
            primaryCollection[1] = SetupsGlobalMethods.ConvertToObservableCollection(inches);

            inches = new List<string>();
            for (int i = 64; i < 96; i += 2)
            {
                inches.Add(FractionalConversionClass.ThirtySecondValueToString(i));
            }
            primaryCollection[2] = SetupsGlobalMethods.ConvertToObservableCollection(inches);

            inches = new List<string>();
            for (int i = 96; i < 128; i += 2)
            {
                inches.Add(FractionalConversionClass.ThirtySecondValueToString(i));
            }
            primaryCollection[3] = SetupsGlobalMethods.ConvertToObservableCollection(inches);

            inches = new List<string>();
            for (int i = 128; i < 160; i += 2)
            {
                inches.Add(FractionalConversionClass.ThirtySecondValueToString(i));
            }
            primaryCollection[4] = SetupsGlobalMethods.ConvertToObservableCollection(inches);

            // The active product's GateLevel is formatted with the same converter as the list
            // entries so it can match one of them; a level that is odd or above 158 has no
            // matching entry.
            string selectedValue = FractionalConversionClass.ThirtySecondValueToString(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateLevel);
            // The tab dialog type AppFlowControlRateTargetStyle2 is the identifier this picker
            // reports under.
            ShowSelectionTabDialog(E_SelectionTabDialogType.AppFlowControlRateTargetStyle2, TranslationSource.Instance["Dialog_Title_GateLevel"],
                selectedValue, primaryCollection, secondaryCollection);
        }
        #endregion Dry

        #region Methods
        #region ErrorHandling
        private void ErrorCorrection(bool silent = false)
        {
                //all values within bounds             
        }
        #endregion ErrorHandling

        /// <summary>
        /// Flips the profile edit flag, tells the rest of the application whether menus should be
        /// enabled, then redraws in the new layout.
        /// </summary>
        private void EditProductProfileMethod()
        {
           
            EditProductProfile = !_editProductProfile;
            // Reads the field after the setter ran, so the published value is the negation of the
            // new state: entering edit mode publishes false and leaving it publishes true.
            EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(!_editProductProfile);
            UpdateDisplay();
        }

        /// <summary>
        /// Product counterpart of EditProductProfileMethod: toggle, publish the negated new state,
        /// refresh.
        /// </summary>
        private void EditProductMethod()
        {
            EditProduct = !_editProduct;
            EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(!_editProduct);
            UpdateDisplay();
        }

        /// <summary>
        /// Shows all profile names sorted alphabetically, so positions in the dialog do not follow
        /// DryProductProfileList; the current profile is preselected by name instead.
        /// </summary>
        private void DryProductProfileListMethod()
        {
            ObservableCollection<string> names = new ObservableCollection<string>();
            List<string> namesList = new List<string>();
            foreach (DryProductProfile prof in MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList)
            {
                namesList.Add(prof.ProfileName);
            }
            namesList.Sort();

            foreach (string name in namesList)
            {
                names.Add(name);
            }

            string selectedName = "";

            // A negative index means no profile is selected, and the dialog then gets an empty
            // selection rather than an indexed lookup.
            if (MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex >= 0)
            {
                selectedName = MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[
                    MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex].ProfileName;
            }

            ShowSelectionListDialog(E_SelectionListDialogType.DRYGATELEVEL, TranslationSource.Instance["Dialog_Title_DryProductProfile"], selectedName, names);
        }

        /// <summary>
        /// Lists the active profile's products as "name [rate width]" strings, sorted, with the
        /// current product preselected in the same format.
        /// </summary>
        private void DryProductListMethod()
        {
            ObservableCollection<string> names = new ObservableCollection<string>();
            List<string> namesList = new List<string>();
            // Indexes the profile list directly with CurrentProductProfileIndex, while the check
            // below goes through ActiveProfile().
            foreach (DryProduct prof in MainControlService.ApplicationDryGateSingleProfileModel.DryProductProfileList[
                    MainControlService.ApplicationDryGateSingleProfileModel.CurrentProductProfileIndex].DryProductList)
            {
                // Entries combine the name with FormattedValueText of rate and width, e.g. "Name
                // [R W]", so products that share a name still show as separate lines when their
                // values differ.
                namesList.Add(prof.Product + " [" + prof.ApplicationRate.FormattedValueText()
                    +" " + prof.SwathWidth.FormattedValueText() + "]");
            }
            namesList.Sort();
            foreach (string name in namesList)
            {
                names.Add(name);
            }

            string selectedName = "";

            // When the index is negative the selection stays empty; otherwise selectedName is
            // built exactly like the list entries so it matches one of them.
            if (MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().CurrentProductIndex >= 0)
            {
                selectedName = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Product+ " [" 
                    + MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().ApplicationRate.FormattedValueText()
                    + " " + MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().SwathWidth.FormattedValueText() + "]";
            }

            ShowSelectionListDialog(E_SelectionListDialogType.DryProduct, TranslationSource.Instance["Dialog_Title_DryProduct"], selectedName, names);
        }
        #endregion Methods
        #endregion Commands-Methods

        #region Event Subscriptions
        /// <summary>
        /// Recomputes every visible property from the models; in SingleProfile mode it also fills
        /// the texts of the active product and picks the edit or read-only layouts from the two
        /// edit flags.
        /// </summary>
        private void UpdateDisplay()
        {
            // Reads the control mode from the flow-control dry gate model, not the single-profile
            // model, and any value outside the three cases leaves every property as it was.
            switch(MainControlService.ApplicationFlowControlDryGateModel.DryGateControl)
            {
                // In each case exactly one of the three section visibilities is Visible.
                case E_DryGateControl.LevelsOnly:
                    LevelsDryVisibility = Visibility.Visible;                    
                    SingleDryProductProfileVisibility = Visibility.Collapsed;

                    BackupTimeoutVisibility = Visibility.Collapsed;
                    break;
                case E_DryGateControl.SingleProfile:
                    LevelsDryVisibility = Visibility.Collapsed;                                     
                    SingleDryProductProfileVisibility = Visibility.Visible;                    
                    
                    BackupTimeoutVisibility = Visibility.Collapsed;

                    ApplicationRateText =MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().ApplicationRate.FormattedText();
                    SwathWidthText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().SwathWidth.FormattedText();
                    // The label is followed by " = " and the gate level in the same fractional
                    // format used by GateOpenMethod's picker.
                    GateOpenText = TranslationSource.Instance["FlowControl_Text_BaseLevel"]
                                   + " = " + FractionalConversionClass.ThirtySecondValueToString(MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateLevel);
                    BaseSpeedText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().BaseSpeed.FormattedText();
                    EverySpeedText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().EverySpeed.FormattedText();
                    GateOnTimeText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateEdgeOnLeadTime.FormattedText();
                    GateOffTimeText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateEdgeOffLeadTime.FormattedText();

                    GateSizeText = TranslationSource.Instance["FlowControl_Text_Gate"] + ": " + MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateType.ToName();
                    SpreaderText = TranslationSource.Instance["FlowControl_Text_Spreader"] + ": " + MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Spreader.ToName();
                    DryProductProfileEditable = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().Editable;

                    // While the profile is being edited, the product name and product edit layout
                    // are left untouched, so they keep whatever the last non-edit refresh set.
                    if (EditProductProfile)
                    {
                        ProfileEditModeVisibility = Visibility.Visible;
                        // The raw profile name is shown for editing, whereas the read-only branch
                        // wraps it in the translated template.
                        DryProductProfileNameText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().ProfileName;
                    }
                    else
                    {
                        ProfileEditModeVisibility = Visibility.Collapsed;
                        DryProductProfileNameText = string.Format(TranslationSource.Instance["SingleProfile_Text_ProfileName"], MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().ProfileName);

                        DryProductNameText = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Product;

                        if (EditProduct)
                        {
                            ProductEditModeVisibility = Visibility.Visible;
                            // The delete option appears only with two or more products, e.g. a
                            // profile with one product keeps it Collapsed.
                            DeleteDryProductVisibility = MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList.Count > 1?Visibility.Visible: Visibility.Collapsed;
                        }
                        else
                        {
                            ProductEditModeVisibility = Visibility.Collapsed;
                        }
                    }
                    break;

                case E_DryGateControl.BackupTimeout:
                    LevelsDryVisibility = Visibility.Collapsed;
                    SingleDryProductProfileVisibility = Visibility.Collapsed;
                    
                    BackupTimeoutVisibility = Visibility.Visible;
                    break;
            }



        }

        private void SetupLoadSwathFromPMapProfileText()
        {

        }
        #endregion Event Subscriptions
    }
}
