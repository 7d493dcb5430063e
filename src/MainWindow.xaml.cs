using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WPF_App
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /*
         * Adding Numbers to the ListView
         */
        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            int num;
            if (int.TryParse(Tb_Name.Text, out num))
            {
                Lbl_Output.Content = Tb_Name.Text;
                List_Output.Items.Add(num.ToString());
                lblTotal.Content = calcTotal().ToString();
                lblProduct.Content = calcProduct().ToString();
            }
            else
            {
                Lbl_Output.Content = "Please enter a number";
            }
            
        }

        /*
         * Removing Numbers from the ListView
         */
        private void btn_remove_Click(object sender, RoutedEventArgs e)
        {
            
            int num;
            if (int.TryParse(Tb_Name.Text, out num))
            {
                if (List_Output.Items.Contains(num.ToString()))
                {
                    // Items.Remove takes out only the first matching entry, so with duplicates the
                    // other copies remain.
                    List_Output.Items.Remove(num.ToString());
                    lblTotal.Content = calcTotal().ToString();
                    lblProduct.Content = calcProduct().ToString();
                }
                else
                {
                    Lbl_Output.Content = num + " Doesn't Exist";
                }
            }
            else
            {
                Lbl_Output.Content = "Please enter a number";
            }
            
        }

        /*
         * Removing text when someone enters the text box
         */
        private void Tb_Name_MouseEnter(object sender, MouseEventArgs e)
        {
            // This runs on every MouseEnter, so hovering over the box clears whatever was typed.
            Tb_Name.Text = "";
        }

        /*
         * Calculating the sum of the ListView
         */
        private long calcTotal()
        {
            long sum = 0;
            foreach(var i in List_Output.Items)
            {
                // Parsing succeeds because only text that passed int.TryParse is ever added.
                sum += int.Parse(i.ToString());
            }
            return sum;
        }

        private BigInteger calcProduct()
        {
            BigInteger product = 1;
            // An empty list shows a product of 0 instead of the multiplicative identity 1.
            if (List_Output.Items.Count < 1)
            {
                product = 0;
            }
            foreach (var i in List_Output.Items)
            {
                // Items are stored as strings, so each one is parsed again here. With "2", "3" and
                // "4" listed, the product is 24; BigInteger keeps a product outside the int range exact.
                product *= int.Parse(i.ToString());
            }

            return product;
        }
    }



}
