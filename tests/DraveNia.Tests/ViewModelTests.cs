/*
 * xUnit tests that drive the view model as a UI would. They construct it, switch product through
 * the SetProduct command, read and write settings by name through its indexers, and round-trip
 * settings through SaveJson and LoadJsonAndUpdateProperties. Each test builds its own instance,
 * and the last also checks that the static Instance refers to the loaded one.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveNia.RVT26.Viewmodels;
using Xunit;

namespace DraveNia.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void NewViewModelOffersTheKKCodesAndThreeCategories()
        {
            var vm = new SYTAVO_MainViewViewModel();
            // A new instance starts with 47 options, the same count the switch back to KK restores
            // below.
            Assert.Equal(47, vm.Options.Count);
            Assert.Equal(new[] { "Productinformatie", "Afmetingen", "Constructief" }, vm.Categories.Select(c => c.Name));
        }

        [Fact]
        public void SetProductSwitchesBetweenHLAndKK()
        {
            var vm = new SYTAVO_MainViewViewModel();
            var changed = new List<string>();
            // Collects raised property names so the test can confirm that switching product
            // notifies Typeverbinding.
            vm.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            vm.SetProduct.Execute("HL");
            Assert.Equal(14, vm.Options.Count);
            Assert.All(vm.Options, o => Assert.StartsWith("5160HL", o));
            Assert.Equal(vm.Options[0], vm.Typeverbinding);
            // The first item of the first category must follow the new default code.
            Assert.Equal(vm.Options[0], vm.Categories[0].Items[0].Value);
            Assert.Contains("Typeverbinding", changed);

            vm.SetProduct.Execute("KK");
            Assert.Equal(47, vm.Options.Count);
            Assert.StartsWith("5110kk", vm.Typeverbinding);
        }

        [Fact]
        public void IndexerReadsAndWritesByName()
        {
            var vm = new SYTAVO_MainViewViewModel();
            vm["Length"] = "40 mm";
            Assert.Equal("40 mm", vm.Length);
            // The two-argument indexer looks up a value by category name, then property name.
            Assert.Equal("40 mm", vm["Afmetingen", "Length"]);
            Assert.Null(vm["NoSuchProperty"]);
            // Every property listed under the categories must be readable through the one-argument
            // indexer.
            Assert.All(vm.Categories.SelectMany(c => c.Items), i => Assert.NotNull(vm[i.PropertyName]));
        }

        [Fact]
        public void SaveJsonThenLoadRestoresTheSettings()
        {
            Directory.CreateDirectory("attributes");
            var saved = new SYTAVO_MainViewViewModel { Typeverbinding = "5110kk2001000", Productcode = "kk", Length = "1000 mm", Strength = "200 kN" };
            saved.SaveJson("a");

            var vm = new SYTAVO_MainViewViewModel();
            vm.LoadJsonAndUpdateProperties("a");
            Assert.Equal("5110kk2001000", vm.Typeverbinding);
            Assert.Equal("1000 mm", vm.Length);
            Assert.Equal("200 kN", vm.Strength);
            Assert.Equal(47, vm.Options.Count);
            Assert.Equal(3, vm.Categories.Count);
            Assert.Same(vm, SYTAVO_MainViewViewModel.Instance);

            // Switching product after a load must still replace the options and move
            // Typeverbinding to an HL code.
            vm.SetProduct.Execute("HL");
            Assert.Equal(14, vm.Options.Count);
            Assert.StartsWith("5160HL", vm.Typeverbinding);
        }
    }
}
