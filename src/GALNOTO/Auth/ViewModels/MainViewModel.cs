/*
 * Exposes the auth model's license key, ID, offline code and passcode as bindable reactive
 * properties, and wires the screen's buttons to the model's activation calls. The activation
 * handlers run the model's async methods through Task.Run. When the model's ActivationDone stream
 * emits true, the result text and info are read from the model's current IsSuccess and Info
 * values. The close command follows ActivationDone, and the next command follows whether the
 * passcode is valid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using Prism.Mvvm;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using GALNOTO.Auth.Models;

namespace GALNOTO.Auth.ViewModels
{
    public partial class MainViewModel
    {
        private AuthModel _model = new AuthModel();
        public MainViewModel()
        {
            // Attaches the validation attributes declared on LicenseKey, so ObserveHasErrors
            // drives the two commands below: with one source, the enable command can run only
            // while the key has no errors, and the disable command only while it has errors.
            LicenseKey = _model.LicenseKey.SetValidateAttribute(() => LicenseKey);
            EvnelorId = _model.EvnelorId;
            OfflineAuthCode = _model.OffilineAuthCode.ToReactiveProperty();
            //　入力エラーがなければ、有効化する
            EnableButtonCommand = new[]
                {
                    LicenseKey.ObserveHasErrors,
                }
                .CombineLatestValuesAreAllFalse()
                .ToReactiveCommand();

            //　入力エラーがあったら、無効化する
            DisableButtonCommand = new[]
                {
                    LicenseKey.ObserveHasErrors,
                }
                .CombineLatestValuesAreAllTrue()
                .ToReactiveCommand();

            ActivateByIDCommand = new ReactiveCommand();
            ActivateByIDCommand.Subscribe(Activation);

            // WithSubscribe creates the command and subscribes Click in one step, the same pattern
            // written out in two lines for the other commands.
            ActivateCommand = new ReactiveCommand().WithSubscribe(Click);
            OpenPortalPageCommand = new ReactiveCommand();
            OpenPortalPageCommand.Subscribe(_ => OpenPortalPage());

            //　アクティベーションが成功したら表示するメソッドを実行する
            AuthResult = _model
                .ActivationDone
                .Where(r => r)
                .Select(IsSucceeded)
                .Select(r => ToResultMessage(r))
                .ToReactiveProperty();

            // Like AuthResult, this reacts only to true, so a false from ActivationDone leaves
            // both texts unchanged; IsSuccess and Info must already be set when true is emitted.
            AuthInfo = _model
                .ActivationDone
                .Where(r => r)
                .Select(GetMessage)
                .ToReactiveProperty();
            // The close button can execute while ActivationDone's latest value is true.
            EnableCloseCommand = _model.ActivationDone.ToReactiveCommand();
            CopyCommand = new ReactiveCommand();
            CopyCommand.Subscribe(Copy);
            OpenPageCommand = new ReactiveCommand();
            OpenPageCommand.Subscribe(_ => OpenPage());
            Passcode = _model.PassCode;
            // Each passcode edit re-runs IsValidPasscode, enabling the next button only for a
            // passing value.
            EnableNextCommand = Passcode.Select(r=>_model.IsValidPasscode(r)).ToReactiveCommand();
            ActivateByPassCodeCommand = new ReactiveCommand();
            ActivateByPassCodeCommand.Subscribe(ActivateByPassCode);
        }

        /// <summary>
        /// RegularExpressionAttribute must match the whole value: ten or more lowercase letters or
        /// digits, then a digit 2–9 with three more digits, a 0 or 1 with one digit, and a 0–3 with
        /// one digit.
        /// </summary>
        [RegularExpression("[a-z0-9]{10,}([2-9]\\d{3})([01]\\d)([0-3]\\d)$", ErrorMessage = "ライセンスキーの形式と一致しません")]
        [Required(ErrorMessage = "ライセンスキーを入力してください")]
        public ReactiveProperty<string> LicenseKey { get; private set; }
        public ReactiveProperty<string> EvnelorId { get; private set; }
        public ReactiveCommand EnableButtonCommand { get; private set; }
        public ReactiveCommand DisableButtonCommand { get; private set; }
        public ReactiveCommand OpenPortalPageCommand { get; private set; }
        public ReactiveCommand ActivateByIDCommand { get; private set; }
        //　対象ボタンを押したら認証行い結果を表示するようにする
        public ReactiveCommand ActivateCommand{ get;private set;}
        //　オフライン認証用の認証コード
        public ReactiveProperty<string> OfflineAuthCode { get;private set;}
        public ReactiveProperty<string> Passcode { get; private set;}
        //　認証コードをクリップボードにコピーコマンド
        public ReactiveCommand CopyCommand { get; private set; }
        //　認証コードをするためページを開くコマンド
        public ReactiveCommand OpenPageCommand { get; private set; }
        //　アクティベーション結果
        public ReactiveProperty<string> AuthResult { get; private set; }
        //　ライセンスキー関連情報
        public ReactiveProperty<string> AuthInfo { get; private set; }
        //　アクティベーション成功したら閉じるコマンド
        public ReactiveCommand EnableCloseCommand { get; private set; }
        public ReactiveCommand ActivateByPassCodeCommand{ get; private set; }
        public ReactiveCommand EnableNextCommand{ get; private set; }
        /// <summary>
        /// The async void handler awaits Task.Run, so the model's call runs off the UI thread.
        /// </summary>
        private async void Activation(object _)
        {
            await Task.Run(ActivateAsync);
        }
        private async Task ActivateAsync()
        { 
            await _model.ActivateOnlyV3Async();
        }
        private async void Click(object _)
        {
            await Task.Run(ClickAsync);
        }
        private async Task ClickAsync()
        {
            await _model.ActivateAsync();
        }
        // 認証が成功したかを取得する
        private bool IsSucceeded(bool _)
        {
            // The emitted flag is ignored; the model's IsSuccess at that moment decides the
            // result.
            return _model.IsSuccess.Value;
        }
        // メッセージを取得する
        private string GetMessage(bool _)
        {
            return _model.Info.Value;
        }
        // クリップボードにコピーする
        private void Copy(object _)
        {
            // Copies whatever offline code is currently shown.
            System.Windows.Clipboard.SetText(OfflineAuthCode.Value);
        }
        private void ActivateByPassCode(object _)
        {
            // Unlike the other activation handlers, this calls the model directly on the invoking
            // thread.
            _model.ActivateByPassCode();
        }
    }
}
