/*
 * Drives MainWindow through its named controls in xUnit facts, each on a fresh window built on its
 * own STA thread. The helpers type into Tb_Name, raise Click on the Grid button whose caption
 * matches, and read labels and the list back as strings. The facts check adding to and removing
 * from a running list, the sum, product and last-value labels, error text for input that is not a
 * number, and clearing the text box on mouse enter.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Xunit;

namespace WPF_App.Tests
{
    public class MainWindowTests
    {
        // WPF needs an STA thread; the window is made as App's StartupUri makes it.
        private static void OnWindow(Action<MainWindow> job)
        {
            // The worker thread stores any exception, so rethrowing it after Join fails the test
            // on the calling thread with the original stack trace.
            ExceptionDispatchInfo error = null;
            var thread = new Thread(() =>
            {
                try { job(new MainWindow()); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            error?.Throw();
        }

        private static T Find<T>(MainWindow window, string name) => (T)window.FindName(name);

        private static void Click(MainWindow window, string content, string text)
        {
            Find<TextBox>(window, "Tb_Name").Text = text;
            // Single throws if zero or several buttons have this caption, so captions must be
            // unique; the cast also requires the window's content to be a Grid.
            var button = ((Grid)window.Content).Children.OfType<Button>().Single(b => (string)b.Content == content);
            // Raising ClickEvent directly runs the Click handlers without layout or real input.
            button.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }

        private static string Content(MainWindow window, string label) => (string)Find<Label>(window, label).Content;

        private static string[] Listed(MainWindow window) => Find<ListView>(window, "List_Output").Items.Cast<string>().ToArray();

        [Fact]
        public void AddListsNumbersAndShowsSumAndProduct()
        {
            OnWindow(window =>
            {
                Click(window, "Add", "2");
                Click(window, "Add", "3");
                Click(window, "Add", "4");
                Assert.Equal(new[] { "2", "3", "4" }, Listed(window));
                Assert.Equal("9", Content(window, "lblTotal"));
                Assert.Equal("24", Content(window, "lblProduct"));
                // After adding 4, Lbl_Output is expected to show that last value.
                Assert.Equal("4", Content(window, "Lbl_Output"));

                Click(window, "Add", "two");
                Assert.Equal("Please enter a number", Content(window, "Lbl_Output"));
                // The rejected "two" leaves the list at its three entries.
                Assert.Equal(3, Listed(window).Length);

                // 2+3+4+2147483647 = 2147483656 and 24 × 2147483647 = 51539607528, both beyond int
                // range, so the window must keep these totals wider than int.
                Click(window, "Add", "2147483647");
                Assert.Equal("2147483656", Content(window, "lblTotal"));
                Assert.Equal("51539607528", Content(window, "lblProduct"));
            });
        }

        [Fact]
        public void RemoveTakesOutListedNumbersAndNamesMissingOnes()
        {
            OnWindow(window =>
            {
                Click(window, "Add", "2");
                Click(window, "Add", "3");
                Click(window, "Remove", "2");
                Assert.Equal(new[] { "3" }, Listed(window));
                Assert.Equal("3", Content(window, "lblTotal"));
                Assert.Equal("3", Content(window, "lblProduct"));

                Click(window, "Remove", "7");
                Assert.Equal("7 Doesn't Exist", Content(window, "Lbl_Output"));
                Click(window, "Remove", "x");
                Assert.Equal("Please enter a number", Content(window, "Lbl_Output"));

                Click(window, "Remove", "3");
                Assert.Empty(Listed(window));
                // An emptied list is expected to show a product of 0, not 1.
                Assert.Equal("0", Content(window, "lblProduct"));
            });
        }

        [Fact]
        public void RemoveFindsANumberWrittenAsItWasAdded()
        {
            OnWindow(window =>
            {
                // Removing with the same text "05" it was added with must empty the list.
                Click(window, "Add", "05");
                Click(window, "Remove", "05");
                Assert.Empty(Listed(window));
            });
        }

        [Fact]
        public void MovingIntoTheTextBoxClearsIt()
        {
            OnWindow(window =>
            {
                var box = Find<TextBox>(window, "Tb_Name");
                // The routed event is raised directly on the primary mouse device, with no real
                // pointer movement.
                box.RaiseEvent(new MouseEventArgs(Mouse.PrimaryDevice, 0) { RoutedEvent = Mouse.MouseEnterEvent });
                Assert.Equal("", box.Text);
            });
        }
    }
}
