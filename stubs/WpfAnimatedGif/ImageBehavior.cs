// Stand-in for WpfAnimatedGif (not served): ImageBehavior.SetAnimatedSource plays an animated GIF
// in an Image by cycling its frames with the delays stored in the file. Frames are shown as
// decoded, without GIF frame composition.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static readonly DependencyProperty AnimatedSourceProperty = DependencyProperty.RegisterAttached(
            "AnimatedSource", typeof(ImageSource), typeof(ImageBehavior), new PropertyMetadata(null, AnimatedSourceAlterado));

        public static ImageSource GetAnimatedSource(Image imagem) => (ImageSource)imagem.GetValue(AnimatedSourceProperty);

        public static void SetAnimatedSource(Image imagem, ImageSource valor) => imagem.SetValue(AnimatedSourceProperty, valor);

        private static void AnimatedSourceAlterado(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var imagem = (Image)d;
            imagem.BeginAnimation(Image.SourceProperty, null);
            imagem.Source = e.NewValue as ImageSource;

            BitmapDecoder decodificador = (e.NewValue as BitmapFrame)?.Decoder;
            if (decodificador == null && e.NewValue is BitmapImage bitmap && bitmap.UriSource != null)
                decodificador = BitmapDecoder.Create(bitmap.UriSource, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            if (decodificador == null || decodificador.Frames.Count < 2)
                return;

            var animacao = new ObjectAnimationUsingKeyFrames { RepeatBehavior = RepeatBehavior.Forever };
            var tempo = TimeSpan.Zero;
            foreach (BitmapFrame quadro in decodificador.Frames)
            {
                animacao.KeyFrames.Add(new DiscreteObjectKeyFrame(quadro, KeyTime.FromTimeSpan(tempo)));
                // The GIF delay is in hundredths of a second; 0 or missing plays at 10 frames a second.
                tempo += TimeSpan.FromMilliseconds((quadro.Metadata as BitmapMetadata)?.GetQuery("/grctlext/Delay") is ushort atraso && atraso > 0 ? atraso * 10 : 100);
            }
            animacao.Duration = tempo;
            imagem.BeginAnimation(Image.SourceProperty, animacao);
        }
    }
}
