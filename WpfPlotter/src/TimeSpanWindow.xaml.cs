/*
 * Lets the user enter a duration in minutes, seconds or milliseconds. Each edit is checked against
 * the range for the chosen unit, and once the dialog closes with OK, GetTime returns the value in
 * milliseconds. The rest of the code formats labels. ValueConverter turns a bound end time into
 * labels for four evenly spaced points, and turns a bound double into symmetric value labels.
 * MaxValue and DateTimes are bindable holders that announce changes with an empty property name,
 * which WPF treats as all properties having changed, so every binding on them re-evaluates.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;

namespace WpfPlotter
{
    /// <summary>
    /// Interaction logic for TimeSpanWindow.xaml
    /// </summary>
  public partial class TimeSpanWindow : Window
    {
      /// <summary>
      /// These hold the current parsed entry and the inclusive range it must fall in. The defaults
      /// match the minutes range, and RBChecked replaces the bounds when a unit is picked.
      /// </summary>
      private int _timeSpanValue = 1;
      private int _min = 1;
      private int _max = 60;
      

      private string TimeSpan
        {
            set
            {
                try
                {
                    // TryParse leaves 0 for non-numeric or empty text, which is below every
                    // minimum, so clearing the box turns it red and disables OK.
                    Int32.TryParse(value, out this._timeSpanValue);

                    // Both bounds are inclusive: with milliseconds selected, 2 fails because the
                    // minimum is 3, while 3 passes.
                    if(_timeSpanValue>_max || _timeSpanValue<_min)
                    {
                        this.inputBox.BorderBrush = Brushes.Red;
                        this.inputBox.SelectionBrush = Brushes.Red;
                        this.OkButton.IsEnabled = false;
                    }
                    else
                    {
                        this.inputBox.BorderBrush = Brushes.Green;
                        this.inputBox.SelectionBrush = Brushes.Green;
                        this.OkButton.IsEnabled = true;
                    }

                }
                catch(Exception e)
                {
                    this.status.Text = e.Message;

                    this._timeSpanValue = 0;
                }
            }
            get
            {
                return this._timeSpanValue.ToString();
            }
        }

      private int TimeSpanValue
      {
          get { return _timeSpanValue; }
      }

      private int Max
      {
          set
          {
              _max = value;
          }
      }

      private int Min
      {
          set
          {
              _min = value;
          }
      }

      public TimeSpanWindow()
      {
          InitializeComponent();

          // Until a unit is chosen there is no valid range or multiplier, so the input box and OK
          // stay disabled.
          if(radioButtonM.IsChecked == false && radioButtonS.IsChecked == false && radioButtonMS.IsChecked == false)
          {
              this.inputBox.IsEnabled = false;
              this.OkButton.IsEnabled = false;
          }
      }

      /// <summary>
      /// Handles all three unit radio buttons and tells them apart by their XAML name; an
      /// unrecognised name keeps the previous bounds.
      /// </summary>
      private void RBChecked(object sender,EventArgs e)
      {
          if(null !=sender)
          {
              RadioButton rb = sender as RadioButton;
              if(null!= rb)
              {
                  switch(rb.Name)
                  {
                      case "radioButtonM":
                          status.Text = " valid range is from 1 to 60";
                          Min = 1;
                          Max = 60;
                          break;
                      case "radioButtonS":
                          status.Text = " valid range is from 1 to 360";
                          Min = 1;
                          Max = 360;
                          break;
                      case "radioButtonMS":
                          status.Text = " valid range is from 3 to 360000";
                          Min = 3;
                          Max = 360000;
                          break;
                  }

                  this.inputBox.IsEnabled = true;
                  // Re-validates the text already typed against the new range; for example, 90 is
                  // valid in seconds but turns red after switching to minutes.
                  this.TimeSpan = this.inputBox.Text;
              }
          }
      }

      private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
      {
          // The pattern matches any non-digit, and marking the event handled drops that typed
          // input, so only digits reach the box through typing.
          Regex regex = new Regex("[^0-9]+");
          e.Handled= regex.IsMatch(e.Text);          
      }

      private void TextChanging(object sender, TextChangedEventArgs e)
      {
          this.TimeSpan = this.inputBox.Text;          
      }

      /// <summary>
      /// Converts the entry to milliseconds using the checked unit's multiplier, e.g. 5 minutes
      /// gives 5 * 60000 = 300000. With no unit checked the multiplier stays 0, so the result is 0.
      /// </summary>
      public int GetTime()
      {
          int TimeMagnitude = 0;

         if(this.radioButtonM.IsChecked == true)
          {
              TimeMagnitude = 60000;
          }
          if(this.radioButtonS.IsChecked == true)
          {
              TimeMagnitude = 1000;
          }
          if (this.radioButtonMS.IsChecked == true)
          {
              TimeMagnitude = 1;
          }

         return this.TimeSpanValue * TimeMagnitude;
      }

      private void Ok_Click(object sender,EventArgs e)
      {
          this.DialogResult = true;
          this.Close();
      }

      private void Cancel_Click(object sender, EventArgs e)
      {
          this.DialogResult = false;
          this.Close();
      }

      private void inputBox_KeyDown(object sender, KeyEventArgs e)
      {
          // Enter confirms the dialog like the OK button, but only while the entry is valid,
          // because OK is disabled otherwise.
          if(e.Key == Key.Return && this.OkButton.IsEnabled)
          {
              this.DialogResult = true;
              this.Close();
          }
      }


    }


  /// <summary>
  /// Converts bound values into label text; ConvertBack throws, so bindings that use this converter
  /// must not write values back.
  /// </summary>
  class ValueConverter : System.Windows.Data.IValueConverter
  {
    /// <summary>
    /// Width of one section in milliseconds. The setter ignores zero and negative values, so the
    /// subtracted offsets below never collapse to nothing or point forward in time.
    /// </summary>
    private int TimeSpanForEachSection = 20000;

    public int TimeSection
    {
        set
        { 
            if(value>0)
            { TimeSpanForEachSection = value; }
        }
    }

    public object Convert(object value, Type targetType, object parameter,   System.Globalization.CultureInfo culture)
    {
        String s = "";

        if (value != null)
        {
            if (value is DateTime)
            {


                DateTime dt = (DateTime)value;

                // The parameter picks one of four labels spaced one section apart and ending at
                // the bound time. With an end of 12:00:00.00 and 20000 ms sections, LeftPunkt
                // shows 11:59:00.00, LeftMidPunkt 11:59:20.00, RightMidPunkt 11:59:40.00 and
                // RightPunkt 12:00:00.00.
                switch ((string)parameter)
                {

                    case "LeftPunkt":
                        dt = dt.Subtract(new TimeSpan(0, 0, 0, 0, TimeSpanForEachSection * 3));
                        s = dt.ToString("HH:mm:ss.ff");
                        break;
                    case "LeftMidPunkt":
                        dt = dt.Subtract(new TimeSpan(0, 0, 0, 0, TimeSpanForEachSection * 2));
                        s = dt.ToString("HH:mm:ss.ff");
                        break;

                    case "RightMidPunkt":
                        dt = dt.Subtract(new TimeSpan(0, 0, 0, 0, TimeSpanForEachSection));
                        s = dt.ToString("HH:mm:ss.ff");

                        break;

                    case "RightPunkt":
                        s = dt.ToString("HH:mm:ss.ff");

                        break;
                    default:
                        s = "";
                        break;
                }


            }

            if (value is double)
            {


                double d = (double)value;

                // Builds a symmetric scale from a single maximum: for 3 the labels are 3, -3, 1.5
                // and -1.5.
                switch ((string)parameter)
                {
                    case "Max":
                        s = d.ToString();
                        break;
                    case "Min":
                        s = ((double)d * -1).ToString();
                        break;
                    case "halfMax":
                        s = ((double)d / 2).ToString();
                        break;
                    case "halfMin":
                        s = (((double)d) * -1 / 2).ToString();
                        break;
                    default:
                        s = "";
                        break;
                }

            }


            // Values that are neither DateTime nor double, and unrecognised parameters, leave s
            // empty, so the label is blank.
            return s;
        }

        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter,  System.Globalization.CultureInfo culture)
    {
        throw new Exception("The method or operation is not implemented.");
    }
  }


  class MaxValue : System.ComponentModel.INotifyPropertyChanged
  {
      public MaxValue()
      {
          _max = 3;
      }


      private double _max;


      public double Max
      {
          get
          {
              return _max;
          }

          set
          {
              // Rounds to two decimals before storing, e.g. 2.456 becomes 2.46. It then notifies
              // with an empty name so every binding on this object refreshes. Before any
              // assignment the value is 3.
              _max = Math.Round(value,2);
              this.NotifyPropertyChanged("");
          }
      }

    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


    protected virtual void NotifyPropertyChanged(String propertyName="")
    {
        // Copies the delegate to a local, so a handler that unsubscribes between the null check
        // and the call cannot cause a null invocation.
        System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;

        if(null!= handler )
        {
            handler(this,new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
  }


  class DateTimes : System.ComponentModel.INotifyPropertyChanged
  {
   
      public DateTimes()
      {
          // Starts at construction time, so end-time labels show the current clock until
          // EndDateTime is set.
          this.dt = DateTime.Now;
      }

      private DateTime dt;

    

      public DateTime EndDateTime
      {
          get
          {
              return this.dt;
          }

          set
          {
              this.dt = value;
              NotifyPropertyChanged("");
          }
      }

      /// <summary>
      /// Raises a change without altering the time, so callers can make bindings on this object run
      /// their converters again, for instance after ValueConverter's section width has changed.
      /// </summary>
      public void NotifyChangeTimeSpan()
      {
          NotifyPropertyChanged("");
      }

      public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    
      protected virtual void NotifyPropertyChanged(String propertyName = "")
    {
        System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;

        if (null != handler)
        {
            handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
  }

}
