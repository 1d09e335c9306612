// 一部のスクリプトが読み込む名前空間。ゲームが使うものは入っていない。
namespace com.norriria.gameworks
{
}

namespace com.moogle.gameworks
{
}
