/*
 * Toolbar text box that shows a gray hint while it is empty and unfocused, by writing the hint
 * into the underlying text and setting _isPlaceholderShown. The Text override hides that hint from
 * callers, OnEnter removes it, and OnLeave restores it when the box is still empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class PlaceholderTextBox : ToolStripTextBox
{
    /// <summary>
    /// True while base.Text holds the placeholder instead of user input. Every show and hide path
    /// updates it together with the color.
    /// </summary>
    private bool _isPlaceholderShown;
    private string _placeholderText;
    private Color _placeholderColor;
    private Color _foreColor;

    public PlaceholderTextBox ()
    {
        _isPlaceholderShown = false;
        _placeholderText = string.Empty;
        _placeholderColor = SystemColors.GrayText;
        _foreColor = SystemColors.WindowText;
    }

    [Category ( "表示" )]
    [DefaultValue ( "" )]
    [Description ( "テキストが空の場合に表示する文字列です。" )]
    [RefreshProperties ( RefreshProperties.Repaint )]
    public string PlaceholderText
    {
        get
        {
            return _placeholderText;
        }
        set
        {
            _placeholderText = value;
            ShowPlaceholder ();
        }
    }

    [Category ( "表示" )]
    [DefaultValue ( typeof ( Color ), "GrayText" )]
    [Description ( "テキストが空の場合に表示する文字列の色です。" )]
    public Color PlaceholderColor
    {
        get
        {
            return _placeholderColor;
        }
        set
        {
            _placeholderColor = value;
            ShowPlaceholder ();
        }
    }

    /// <summary>
    /// Outside the designer, the getter reports the color actually applied, which is the
    /// placeholder color while the hint is shown. The setter always records the value so
    /// HidePlaceholder can restore it.
    /// </summary>
    public override Color ForeColor
    {
        get
        {
            if ( !this.DesignMode )
            {
                return base.ForeColor;
            }
            return _foreColor;
        }
        set
        {
            _foreColor = value;
            if ( !_isPlaceholderShown )
            {
                base.ForeColor = value;
            }
        }
    }

    [RefreshProperties ( RefreshProperties.Repaint )]
    public override string Text
    {
        get
        {
            if ( !_isPlaceholderShown )
            {
                return base.Text;
            }
            return string.Empty;
        }
        set
        {
            // If the hint is shown, base.Text is left holding the hint, so ShowPlaceholder finds
            // it non-empty and the hint stays.
            if ( string.IsNullOrEmpty ( value ) )
            {
                if ( !_isPlaceholderShown )
                {
                    base.Text = string.Empty;
                }
                ShowPlaceholder ();
                return;
            }
            if ( _isPlaceholderShown )
            {
                HidePlaceholder ( value );
                return;
            }
            base.Text = value;
        }
    }

    private bool ShowPlaceholder ()
    {
        // A focused box never gets the hint, so typing starts in an empty box. An empty
        // placeholder text turns the feature off.
        if ( !string.IsNullOrEmpty ( _placeholderText ) && string.IsNullOrEmpty ( base.Text ) && !base.Focused )
        {
            base.ForeColor = PlaceholderColor;
            base.Text = _placeholderText;
            _isPlaceholderShown = true;
            return true;
        }
        return false;
    }

    private void HidePlaceholder ( string text )
    {
        if ( text != null )
        {
            base.Text = text;
        }
        base.ForeColor = _foreColor;
        _isPlaceholderShown = false;
    }

    protected override void OnEnter ( EventArgs e )
    {
        if ( _isPlaceholderShown )
        {
            // Passing an empty string clears the hint text before the user types.
            HidePlaceholder ( string.Empty );
        }
        base.OnEnter ( e );
    }

    protected override void OnLeave ( EventArgs e )
    {
        base.OnLeave ( e );
        ShowPlaceholder ();
    }
}
