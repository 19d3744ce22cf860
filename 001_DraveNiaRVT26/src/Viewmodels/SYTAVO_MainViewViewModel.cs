/*
 * Holds the pane's bindable product state. This covers string properties such as Typeverbinding,
 * Productcode, Length and Strength, option lists taken from embedded .obj resource names, and a
 * Categories tree of Items that the view displays. Construction loads the KK and HL option lists
 * and then builds the categories; the SetProduct command swaps the option list and resets the
 * type. Changes on some Items are rebroadcast through a static SubPropertyChanged event with the
 * Item as sender. SaveJson and LoadJson round-trip the public, non-ignored properties through a
 * JSON file in a relative attributes folder.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using SelroTiaBranding.Base;
using SelroTiaBranding.Items.PropertyBlueprint;
using DalnoVex;

namespace DraveNia.RVT26.Viewmodels
{
    public class SYTAVO_MainViewViewModel : BindableBase
    {
       

        /// <summary>
        /// This static field is overwritten by every constructor run, including the runs that JSON
        /// deserialization and LoadJson perform.
        /// </summary>
        public static SYTAVO_MainViewViewModel Instance;


        #region -- properties --

        public object this[string propertyName]
        {
            get
            {
                // Looks up a public property by name through reflection. An unknown name returns
                // null instead of throwing.
                var prop = this.GetType().GetProperty(propertyName);
                return prop?.GetValue(this);
            }
            set
            {
                // Unknown or read-only names are silently ignored, but PropertyInfo.SetValue still
                // throws if the value's type does not fit the property.
                var prop = this.GetType().GetProperty(propertyName);
                if (prop != null && prop.CanWrite)
                {
                    prop.SetValue(this, value);
                }
            }


        }




        /// <summary>
        /// The category key is not used: lookup goes by property name alone, the same as the
        /// single-key indexer.
        /// </summary>
        public object this[string categoryName, string propertyName]
        {
            get
            {
                var prop = this.GetType().GetProperty(propertyName);
                return prop?.GetValue(this);
            }
            set
            {
                var prop = this.GetType().GetProperty(propertyName);
                if (prop != null && prop.CanWrite)
                {
                    prop.SetValue(this, value);
                }
            }

           
        }

       




        private ObservableCollection<Category> _categories = new ObservableCollection<Category>();


        public ObservableCollection<Category> Categories
        {
            get => _categories;
            set
            {
                // Assigning the same collection instance again is skipped before SetValue is
                // reached.
                if (_categories != value)
                {
                    SetValue(ref _categories, value);
                }
            }
        }




        /// <summary>
        /// The default "5110kk013085" decodes through MainToolPanel.UpdateFeature to the defaults
        /// below: product code "kk", length "85 mm" and strength "13 kN".
        /// </summary>
        public string Typeverbinding
        {
            get { return typeverbinding; }
            set { SetValue(ref typeverbinding, value); }
        }


        /// <summary>
        /// The public backing fields carry [JsonIgnore] so that the serializer writes each value
        /// once, through its property.
        /// </summary>
        [JsonIgnore]
        public string typeverbinding = "5110kk013085";



        public string Productcode
        {
            get { return productcode; }
            set { SetValue(ref productcode, value); }
        }

        [JsonIgnore]
        public string productcode = "kk";



        public string Length { get { return this.length; } set { SetValue(ref length, value); } }

        [JsonIgnore]
        public string length = "85 mm";

        public ObservableCollection<string> Options
        {
            get { return options; }
            set { SetValue(ref options, value); }
        }
        private ObservableCollection<string> options;

        /// <summary>
        /// These lists are private, so neither the indexers nor LoadJsonAndUpdateProperties can
        /// reach them; only LoadOptions fills them.
        /// </summary>
        [JsonIgnore]
        private List<string> HLoptions
        {
            get { return hloptions; }
            set { SetValue(ref hloptions, value); }
        }
        [JsonIgnore]
        private List<string> hloptions;

        [JsonIgnore]
        private List<string> KKoptions
        {
            get { return kkoptions; }
            set { SetValue(ref kkoptions, value); }
        }
        [JsonIgnore]
        private List<string> kkoptions;


        [JsonIgnore]
        public ICommand SetProduct
        {
            get { return setProduct; }
            set { SetValue(ref setProduct, value); }
        }


        [JsonIgnore]
        private ICommand setProduct;



        [JsonIgnore]
        public string strength = "13 kN";

        public string Strength { get { return this.strength; } set { SetValue(ref strength, value); } }





        [JsonIgnore]
        public string SearchFilter
        {
            get => searchFilter;
            set
            {
                var def = searchFilter;
                SetValue(ref searchFilter, value);
                if (!string.IsNullOrEmpty(def) &&
                    !string.IsNullOrEmpty(value))
                {
                }
            }
        }

        private void ApplyFilterAsync()
        {
        }

        [JsonIgnore]
        private string searchFilter = null;

        #endregion


        /// <summary>
        /// Backing delegate for the static SubPropertyChanged event. Because it is static, it keeps
        /// its subscribers for the life of the process unless they unsubscribe.
        /// </summary>
        private static EventHandler<PropertyChangedEventArgs> _subPropertyChanged;


        public SYTAVO_MainViewViewModel()
        {
            Instance = this;

            // LoadOptions must run before CreateCategories, because CreateCategories hands the
            // filled option list to the type item.
            this.SetProduct = new RelayCommand(OnSetProductRequested);
            LoadOptions();


            CreateCategories();




        }
         void LoadOptions()
        {
            var resources = ResourceHelper.GetEmbeddedResourceNames();


            // Resource names are dotted paths, and the folder marker KKobjects or HLobjects inside
            // the name decides which list a name goes to.
            var objResources = resources.Where(name => name.EndsWith(".obj")).ToList();

            KKoptions = objResources
                .Where(name => name.Contains("KKobjects"))
                .Select(name =>
                {
                    // Grab the second-to-last segment from the dotted path
                    var segments = name.Split('.');
                    // "Ns.KKobjects.A100.obj" splits into four segments and yields "A100". Because
                    // every name here ends with ".obj", there are always at least two segments.
                    return segments.Length > 1 ? segments[segments.Length - 2] : name;
                })
                .ToList();

            HLoptions = objResources
              .Where(name => name.Contains("HLobjects"))
              .Select(name =>
              {
                  // Grab the second-to-last segment from the dotted path
                  var segments = name.Split('.');
                  return segments.Length > 1 ? segments[segments.Length - 2] : name;
              })
              .ToList();

            // The KK list is the starting choice; OnSetProductRequested switches between the two
            // lists later.
            Options = new ObservableCollection<string>(KKoptions);

        }



        public void CreateCategories()
        {
            var categoryList = new List<Category>();
            var itemList = new List<Item>();




            itemList.Add(new Item
            {
                IsChecked = false,
                Label = "Type",
                Value = this.Typeverbinding,
                Options = Options,
                PropertyName = "Typeverbinding"
            });



            var productCategory = new Category
            {
                Name = "Productinformatie",
                Items = new ObservableCollection<Item>()

            };


            var dimensionsCategory = new Category
            {
                Name = "Afmetingen",
                Items = new ObservableCollection<Item>()

            };

            var structuralCategory = new Category
            {
                Name = "Constructief",
                Items = new ObservableCollection<Item>()

            };



            // OnSetProductRequested treats Categories.First().Items.First() as this item, so
            // productCategory must stay first in categoryList and typeItem must stay its first
            // added item.
            var typeItem = productCategory.AddNewItem("Typeverbinding", "", "Product Type", options);

            var productcodeItem = productCategory.AddNewItem("Productcode", "", "Product Code", null);
            var strengthItem = structuralCategory.AddNewItem("Strength", "", "Sterkte", null);
            // Only these three items forward their changes into SubPropertyChanged; the Length
            // item does not.
            productcodeItem.PropertyChanged += this.Item_PropertyChanged;
            typeItem.PropertyChanged += this.Item_PropertyChanged;
            strengthItem.PropertyChanged += this.Item_PropertyChanged;
            dimensionsCategory.AddNewItem("Length", "", "Lengte", null);



            categoryList.Add(productCategory);
            categoryList.Add(dimensionsCategory);
            categoryList.Add(structuralCategory);
            Categories = new ObservableCollection<Category>(categoryList);
        }

        private void Item_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // The Item is passed on as the sender, which is why MainToolPanel's handler casts
            // sender to Item.
            this.OnChildSubPropertyChanged(sender, e);
        }

        public void OnSetProductRequested(object obj)
        {


            // Every item in every category is blanked before the new list is applied.
            foreach (var category in Categories)
            {
                foreach (var option in category.Items)
                {
                    option.Value = string.Empty;
                }
            }

            var product = obj.ToString();

            // Only the exact string "HL" selects the HL list; any other parameter falls back to
            // KK.
            if(product == "HL")
            {
                Options = new ObservableCollection<string>(HLoptions);
            }
            else
            {
                Options = new ObservableCollection<string>(KKoptions);
            }


            Categories.First().Items.First().Options = Options;


            // First throws if the chosen list is empty, that is, when no matching embedded .obj
            // resources exist.
            Categories.First().Items.First().Value = Options.First();
            // MainToolPanel listens for the Typeverbinding change and decodes the new name with
            // UpdateFeature. A name that does not fit its pattern leaves Length, Productcode and
            // Strength as they were.
            Typeverbinding = Options.First();

       


        }





        /// <summary>
        /// The custom accessors write a Debug line for each subscribe and unsubscribe, around the
        /// usual delegate combine and remove.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> SubPropertyChanged
        {
            add
            {
                Debug.Write($"✅ Subscribed: {value.Method.Name} from {value.Target}");
                _subPropertyChanged += value;
            }
            remove
            {
                Debug.Write($"❌ Unsubscribed: {value.Method.Name} from {value.Target}");
            
                _subPropertyChanged -= value;
            }
        }


        private void OnChildSubPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // With no subscribers the change is only logged, not raised.
            if (_subPropertyChanged == null)
            {
                Debug.Write($"🚨 SubPropertyChanged is NULL – No subscribers.");
            }
            else
            {
                Debug.Write($"✅ Raising SubPropertyChanged for {e.PropertyName}");
                _subPropertyChanged.Invoke(sender, e);
            }
        }








        public void SaveJson(string name)
        {
            var filename = name;

            // Only an exactly empty string falls back to NoName. Null passes through, and the file
            // name then starts with '.'.
            if (name == "")
                filename = "NoName";


            var nameSpace = this.GetType().Namespace;
            // The path is relative to the process's current directory, so the name "A" gives
            // attributes/A.DraveNia.RVT26.Viewmodels.SelroTia.json. File.CreateText overwrites an
            // existing file and throws if the attributes folder does not exist.
            var jsonPath = Path.Combine("", "attributes", $"{filename}.{nameSpace}.SelroTia.json");

            using (StreamWriter file = File.CreateText(jsonPath))
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.Formatting = Formatting.Indented;
                // Static and [JsonIgnore] members are not written, so Instance, the backing fields
                // and the SetProduct command stay out of the file.
                serializer.Serialize(file, this);
            }
        }

        /// <summary>
        /// Reads the file that SaveJson writes. An empty name gives a fresh default instance,
        /// while a missing file throws from ReadAllText. Collections are replaced, not added to.
        /// </summary>
        public SYTAVO_MainViewViewModel LoadJson(string name)
        {
            if (name != "")
            {
                var jsonPath = Path.Combine("", "attributes", $"{name}.{this.GetType().Namespace}.SelroTia.json");

                var jsonString = File.ReadAllText(jsonPath);

                // Deserializing runs the public constructor. That rebuilds the options and
                // categories and points the static Instance at the new object.
                return JsonConvert.DeserializeObject<SYTAVO_MainViewViewModel>(jsonString, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }

            // This constructor call also reassigns Instance.
            return new SYTAVO_MainViewViewModel();
        }

        /// <summary>
        /// Copies every public writable property that SaveJson saved from the loaded instance;
        /// [JsonIgnore] properties such as SetProduct stay, and Instance stays on this view model.
        /// </summary>
        public void LoadJsonAndUpdateProperties(string name)
        {
            var loaded = LoadJson(name);
            // Restores the static Instance, which the constructor call inside LoadJson pointed at
            // the loaded object.
            Instance = this;
            // JsonConvert returns null when the file holds the JSON literal null.
            if (loaded == null)
                return;

            foreach (var prop in this.GetType().GetProperties())
            {
                // Indexers are skipped because GetValue without index arguments would throw for
                // them. Only public properties are listed, so the private option lists are not
                // copied.
                if (prop.CanWrite && prop.GetIndexParameters().Length == 0 && !Attribute.IsDefined(prop, typeof(JsonIgnoreAttribute)))
                {
                    var value = prop.GetValue(loaded);
                    prop.SetValue(this, value);
                }

            }
        }




    }
}
