// The app's own functions that .NET calls through IJSRuntime, by these global names.
(function () {
    'use strict';

    // ThemeService.ApplyTheme: the lower-case ColorMode name ("light", "dark"); "none" leaves
    // Bootstrap's default.
    window.setColorMode = function (colorMode) {
        if (colorMode === 'light' || colorMode === 'dark') {
            document.documentElement.setAttribute('data-bs-theme', colorMode);
        } else {
            document.documentElement.removeAttribute('data-bs-theme');
        }
    };

    // The stored choice is applied before .NET starts, so the sign-in page already shows it.
    // ThemeService stores the ColorMode as JSON (its number; a name is read too).
    try {
        const stored = JSON.parse(localStorage.getItem('theme'));
        const colorMode = typeof stored === 'number' ? ['none', 'light', 'dark'][stored] : String(stored).toLowerCase();
        window.setColorMode(colorMode);
    } catch {
        // Nothing stored yet, or not JSON: Bootstrap's default.
    }

    // SystemContainer.GetImageAsByteArray: the canvas named by its Blazor element reference id
    // (the attribute "_bl_<id>") as a PNG, plain base64 with no "data:" prefix.
    window.toBase64 = function (id) {
        const canvas = document.querySelector('[_bl_' + id + ']');
        if (!(canvas instanceof HTMLCanvasElement)) {
            throw new Error('toBase64: no canvas element for reference ' + id);
        }
        const dataUrl = canvas.toDataURL('image/png');
        return dataUrl.substring(dataUrl.indexOf(',') + 1);
    };

    // BarcodeDialog: while capturing, the keys typed anywhere are gathered by their names
    // (KeyboardEvent.key) and, on Enter, handed to the dialog's [JSInvokable] BarcodeScanned.
    // A scanner types a code such as A'152 and a shifted last character, which gives
    // "A'152Shift?"; the Shift it holds for the capital type letter opens the code and is left
    // out. Keys are not swallowed: the focused field still gets them.
    let captures = 0;
    let buffer = '';

    window.Helpers = {
        dotNetHelper: null,

        // Set after the dialog's first render; startCapturing may come before it.
        setDotNetHelper: function (dotNetHelper) {
            window.Helpers.dotNetHelper = dotNetHelper;
        }
    };

    function onKeyDown(e) {
        if (e.repeat || e.isComposing) {
            return;
        }
        if (e.key === 'Enter') {
            const value = buffer;
            buffer = '';
            const helper = window.Helpers.dotNetHelper;
            if (value && helper) {
                helper.invokeMethodAsync('BarcodeScanned', value)
                    .catch(error => console.error('BarcodeScanned failed:', error));
            }
            return;
        }
        if (e.key === 'Shift' ? buffer !== '' : e.key.length === 1) {
            buffer += e.key;
        }
    }

    // Each dialog starts on init and stops on dispose; a page that replaces another starts its
    // dialog before the old one stops, so capturing is counted.
    window.startCapturing = function () {
        if (captures++ === 0) {
            buffer = '';
            document.addEventListener('keydown', onKeyDown, true);
        }
    };

    window.stopCapturing = function () {
        if (captures > 0 && --captures === 0) {
            document.removeEventListener('keydown', onKeyDown, true);
            buffer = '';
            window.Helpers.dotNetHelper = null;
        }
    };
})();
