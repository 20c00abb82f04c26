// Stand-in for the browser that hosts the Silverlight plug-in: it starts QuizSilverlight's App through the
// plug-in's part, then reads the user's input, one line each: "name=text" types text into the TextBox of
// that name, "name" presses the Button of that name. It prints the text that a person would see after
// each line, and again whenever it changes. At the end of the input the app exits.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Silverlight.Host
{
    public static class Program
    {
        private static string _screen;

        public static void Main(string[] args)
        {
            Plugin plugin = new Plugin(() => new QuizSilverlight.App(), new Uri(args[0]));
            FrameworkElement root = (FrameworkElement)plugin.Application.RootVisual;
            Dispatcher dispatcher = Deployment.Current.Dispatcher;
            bool ended = false;
            Thread reader = new Thread(delegate()
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string typed = line;
                    dispatcher.BeginInvoke(delegate { Enter(root, typed); });
                }
                dispatcher.BeginInvoke(delegate { ended = true; });
            });
            reader.IsBackground = true;
            reader.Start();
            Print(root, true);
            plugin.Run(delegate
            {
                Print(root, false);
                return ended;
            }, Timeout.InfiniteTimeSpan);
            plugin.Exit();
        }

        private static void Enter(FrameworkElement root, string line)
        {
            string[] parts = line.Split(new[] { '=' }, 2);
            FrameworkElement element = Elements(root, false).FirstOrDefault(e => e.Name == parts[0].Trim());
            if (parts.Length == 2 && element is TextBox)
            {
                ((TextBox)element).Text = parts[1];
            }
            else if (parts.Length == 1 && element is Button)
            {
                ((Button)element).PerformClick();
            }
            else
            {
                Console.WriteLine("No TextBox or Button for: " + line);
            }
            Print(root, true);
        }

        private static void Print(FrameworkElement root, bool always)
        {
            string screen = string.Join(Environment.NewLine, Elements(root, true).SelectMany(Text));
            if (always || screen != _screen)
            {
                Console.WriteLine(screen + Environment.NewLine);
                _screen = screen;
            }
        }

        private static IEnumerable<string> Text(FrameworkElement element)
        {
            if (element is TextBlock)
            {
                return new[] { ((TextBlock)element).Text };
            }
            if (element is TextBox)
            {
                return new[] { element.Name + "=" + ((TextBox)element).Text };
            }
            if (element is Button)
            {
                return new[] { "[" + ((Button)element).Content + "]" };
            }
            if (element is ListBox)
            {
                return ((ListBox)element).DisplayedItems.Select(item => "- " + item);
            }
            if (element is ValidationSummary)
            {
                return ((ValidationSummary)element).Errors.Select(error => "! " + error.ErrorContent);
            }
            return new string[0];
        }

        private static IEnumerable<FrameworkElement> Elements(FrameworkElement element, bool visibleOnly)
        {
            if (visibleOnly && element.Visibility == Visibility.Collapsed)
            {
                return new FrameworkElement[0];
            }
            return new[] { element }.Concat(element.LogicalChildren.SelectMany(child => Elements(child, visibleOnly)));
        }
    }
}
